/*
 * Reads and writes the F_SCHECUL_MAX table, where each row holds a running MAX counter keyed by
 * office, doctor, schedule type and date, and in some methods also by work type. The insert,
 * update and delete methods walk the rows of a DataSet's F_SCHECUL_MAX table and pass each row to
 * the data access object. The lookup methods fill a ScheculMaxData DataSet from that table. The
 * GetMaxNo methods create the counter row on first use, then hand out the next number and raise
 * the stored counter. Every method wraps any failure in a LogonException that keeps the original
 * message and inner exception.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

using System.Collections;
namespace EntityDAO.His.Disjoin
{
	/// <summary>
	/// Every method goes through the data field, so an instance built with the parameterless
	/// constructor has data set to null, and any call then fails with an exception wrapped in
	/// LogonException.
	/// </summary>
	public class ScheculMaxDAO :IEntityDAO
	{
		private Sylatro.Data.IDataAccess data;
		public ScheculMaxDAO()
		{
		}

		public ScheculMaxDAO(IDataAccess data)
		{
			this.data=data;
		}

		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct Sqls = new SqlStruct();
				Sqls.SqlString = "INSERT INTO F_SCHECUL_MAX (DATE,DOCTORID,MAX,OFFICEID,SCHEDULTYPE) values (@DATE,@DOCTORID,@MAX,@OFFICEID,@SCHEDULTYPE)";
				Sqls.ParamFields = new ParamField[] { new ParamField("@DATE","DATE"), new ParamField("@DOCTORID","DOCTORID"), new ParamField("@MAX","MAX"), new ParamField("@OFFICEID","OFFICEID"), new ParamField("@SCHEDULTYPE","SCHEDULTYPE")};
				// One statement runs per row in table order, with no transaction here, so a
				// failure partway leaves the earlier rows written.
				foreach (DataRow dr in entityData.Tables["F_SCHECUL_MAX"].Rows)
				{
					data.ExecuteNonQuery(dr,Sqls);
				}
			}
			catch(Exception exception)
			{
				throw new LogonException(exception.Message,exception);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct Sqls = new SqlStruct();
				// GetChanges returns a copy that holds only the added, modified and deleted rows,
				// or null when nothing has changed; in that case nothing is sent to the database.
				DataSet changes = entityData.GetChanges();
				if (changes == null) return;
				foreach (DataRow dr in changes.Tables["F_SCHECUL_MAX"].Rows)
				{
					switch (dr.RowState)
					{
						case DataRowState.Added:
							Sqls.SqlString = "INSERT INTO F_SCHECUL_MAX (DATE,DOCTORID,MAX,OFFICEID,SCHEDULTYPE) values (@DATE,@DOCTORID,@MAX,@OFFICEID,@SCHEDULTYPE)";
							Sqls.ParamFields = new ParamField[] { new ParamField("@DATE","DATE"), new ParamField("@DOCTORID","DOCTORID"), new ParamField("@MAX","MAX"), new ParamField("@OFFICEID","OFFICEID"), new ParamField("@SCHEDULTYPE","SCHEDULTYPE")};
							data.ExecuteNonQuery(dr,Sqls);
							break;
						case DataRowState.Deleted:
							Sqls.SqlString = "DELETE F_SCHECUL_MAX WHERE OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND SCHEDULTYPE=@SCHEDULTYPE AND DATE=@DATE";
							Sqls.ParamFields = new ParamField[] { new ParamField("@OFFICEID","OFFICEID"), new ParamField("@DOCTORID","DOCTORID"), new ParamField("@SCHEDULTYPE","SCHEDULTYPE"), new ParamField("@DATE","DATE")};
							// Fields of a Deleted row cannot be read through its current version,
							// so the row is rolled back to its original values to supply the key
							// parameters. This acts on the copy from GetChanges, so the caller's
							// DataSet keeps its deleted state.
							dr.RejectChanges();
							data.ExecuteNonQuery(dr,Sqls);
							break;
						case DataRowState.Modified:
							// Only MAX is updated; the four key columns identify the row by their
							// current values, so a row whose key columns were edited is matched on
							// its new key.
							Sqls.SqlString = "UPDATE F_SCHECUL_MAX SET MAX=@MAX WHERE OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND SCHEDULTYPE=@SCHEDULTYPE AND DATE=@DATE";
							Sqls.ParamFields = new ParamField[] { new ParamField("@MAX","MAX"), new ParamField("@OFFICEID","OFFICEID"), new ParamField("@DOCTORID","DOCTORID"), new ParamField("@SCHEDULTYPE","SCHEDULTYPE"), new ParamField("@DATE","DATE")};
							data.ExecuteNonQuery(dr,Sqls);
							break;
					}
				}
			}

			catch(Exception exception)
			{
				throw new LogonException(exception.Message,exception);
			}
		}


		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct Sqls = new SqlStruct();
				Sqls.SqlString = "DELETE F_SCHECUL_MAX WHERE OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND SCHEDULTYPE=@SCHEDULTYPE AND DATE=@DATE";
				Sqls.ParamFields = new ParamField[] { new ParamField("@OFFICEID","OFFICEID"), new ParamField("@DOCTORID","DOCTORID"), new ParamField("@SCHEDULTYPE","SCHEDULTYPE"), new ParamField("@DATE","DATE")};
				// Every row in the table is deleted by its four key columns, whatever its
				// RowState.
				foreach (DataRow dr in entityData.Tables["F_SCHECUL_MAX"].Rows)
				{
					data.ExecuteNonQuery(dr,Sqls);
				}
			}
			catch(Exception exception)
			{
				throw new LogonException(exception.Message,exception);
			}
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct Sqls = new SqlStruct();
				String strSQLCommand="";
				

				
				QueryParameterCollection Params;
				EntityData.His.Disjoin.ScheculMaxData result = new EntityData.His.Disjoin.ScheculMaxData();
		

			// The filter uses OFFICEID alone, so the result can hold several rows, one for each
			// doctor, schedule type and date within that office.
			strSQLCommand="SELECT F_SCHECUL_MAX.DATE,F_SCHECUL_MAX.DOCTORID,F_SCHECUL_MAX.MAX,F_SCHECUL_MAX.OFFICEID,F_SCHECUL_MAX.SCHEDULTYPE from F_SCHECUL_MAX WHERE OFFICEID=@OFFICEID";
			Params = new QueryParameterCollection(1);
			Params.Add("@OFFICEID", strKeyValue);

		
		
			data.ExecuteDataset(strSQLCommand,Params,result,"F_SCHECUL_MAX");
			return result;

				
			}
			catch(Exception exception)
			{
				throw new LogonException(exception.Message,exception);
			}
			
		}

		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				SqlStruct Sqls = new SqlStruct();
 				String strSQLCommand="";
				

				
				QueryParameterCollection Params;
				EntityData.His.Disjoin.ScheculMaxData result = new EntityData.His.Disjoin.ScheculMaxData();
		
			strSQLCommand="SELECT F_SCHECUL_MAX.DATE,F_SCHECUL_MAX.DOCTORID,F_SCHECUL_MAX.MAX,F_SCHECUL_MAX.OFFICEID,F_SCHECUL_MAX.SCHEDULTYPE from F_SCHECUL_MAX WHERE OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND SCHEDULTYPE=@SCHEDULTYPE AND DATE=@DATE";
			Params = new QueryParameterCollection(4);
			// KeyValue must hold at least four items, in the order office, doctor, schedule type
			// and date. A shorter list throws, and the exception is wrapped like any other.
			Params.Add("@OFFICEID", KeyValue[0]);
			Params.Add("@DOCTORID", KeyValue[1]);
			Params.Add("@SCHEDULTYPE", KeyValue[2]);
			Params.Add("@DATE", KeyValue[3]);

		
		
			data.ExecuteDataset(strSQLCommand,Params,result,"F_SCHECUL_MAX");
			return result;

				
			}
			catch(Exception exception)
			{
				throw new LogonException(exception.Message,exception);
			}
			
		}

		/// <summary>
		/// 获取挂号号顺序号
		/// </summary>
		public int GetMaxNo(String officeid, String doctorid, String schedultype,DateTime date)
		{
			try
			{
				int result;
				string sqltext = "";
				QueryParameterCollection Params = new QueryParameterCollection(4);
				Params.Add("@OFFICEID", officeid);
				Params.Add("@DOCTORID", doctorid);
				Params.Add("@SCHEDULTYPE", schedultype);
				// Only the date part is passed, so calls at different times on the same day share
				// one counter row.
				Params.Add("@DATE", date.Date);

				sqltext = "SELECT count(MAX) from F_SCHECUL_MAX  WHERE  OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND SCHEDULTYPE=@SCHEDULTYPE AND DATE=@DATE";
				int cout = Convert.ToInt32(data.ExecuteScalar(sqltext, Params));
				// The row is seeded with MAX 0 the first time this key is seen. Example: on a
				// first call, count is 0, the row is inserted with 0, max(max) gives 0 and the
				// result is 1, and the update stores 1. On the next call, count is 1, max gives 1,
				// the result is 2 and 2 is stored.
				if (cout == 0)
				{
					sqltext = "INSERT INTO F_SCHECUL_MAX(DATE,DOCTORID,MAX,OFFICEID,SCHEDULTYPE) values (@DATE,@DOCTORID,0,@OFFICEID,@SCHEDULTYPE)";
					data.ExecuteNonQuery(sqltext, Params);
				}
				

				sqltext = "select max(max) from F_SCHECUL_MAX WHERE  OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND SCHEDULTYPE=@SCHEDULTYPE AND DATE=@DATE";
				// The returned number is read before the increment and has one added, so it equals
				// the value the following UPDATE writes.
				result = Convert.ToInt32(data.ExecuteScalar(sqltext, Params)) + 1;

				sqltext = "UPDATE  F_SCHECUL_MAX  SET  MAX=MAX+1  WHERE  OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND SCHEDULTYPE=@SCHEDULTYPE AND DATE=@DATE";
				data.ExecuteNonQuery(sqltext, Params);
				return result;
			}
			catch (Exception exception)
			{
				throw new LogonException(exception.Message, exception);
			}
			
		}

		public int GetMaxNo(String officeid, String doctorid, String schedultype, DateTime date,string workType)
		{
			try
			{
				int result;
				string MAX = "";
				string DATE = "";
				string sqltext = "";
				QueryParameterCollection Params = new QueryParameterCollection(5);
				
				// On Oracle, DATE is a reserved word, so both column names are wrapped in double
				// quotes and sent as quoted identifiers. Other databases get the bare names.
				if (data.DatabaseType == DatabaseType.Oracle)
				{
					MAX = "\"MAX\"";
					DATE = "\"DATE\"";
				}
				else
				{
					MAX = "MAX";
					DATE = "DATE";
				}
				Params.Add("@OFFICEID", officeid);
				Params.Add("@DOCTORID", doctorid);
				Params.Add("@SCHEDULTYPE", schedultype);
				Params.Add("@DATEA", date.Date);
				Params.Add("@WORKTYPE", workType);
				
				// This overload works like the four-argument GetMaxNo, with WORKTYPE added to
				// every key, so each work type keeps its own counter for the same office, doctor,
				// schedule type and day.
				sqltext = "SELECT count(" + MAX + ") from F_SCHECUL_MAX  WHERE  OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND SCHEDULTYPE=@SCHEDULTYPE AND " + DATE + "=@DATEA AND WORKTYPE = @WORKTYPE";
				int cout = Convert.ToInt32(data.ExecuteScalar(sqltext, Params));
				if (cout == 0)
				{
					sqltext = "INSERT INTO F_SCHECUL_MAX(OFFICEID,DOCTORID,SCHEDULTYPE," + DATE + "," + MAX + ",WORKTYPE) values (@OFFICEID,@DOCTORID,@SCHEDULTYPE,@DATEA,0,@WORKTYPE)";
					data.ExecuteNonQuery(sqltext, Params);
				}									

				// The inner max in max(max) is not quoted; only the column names built from MAX
				// and DATE change with the database type.
				sqltext = "select max(max) from F_SCHECUL_MAX WHERE  OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND SCHEDULTYPE=@SCHEDULTYPE AND " + DATE + "=@DATEA AND WORKTYPE = @WORKTYPE";
				result = Convert.ToInt32(data.ExecuteScalar(sqltext, Params)) + 1;

				sqltext = "UPDATE  F_SCHECUL_MAX  SET " + MAX + "=" + MAX + "+1  WHERE  OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND SCHEDULTYPE=@SCHEDULTYPE AND " + DATE + "=@DATEA AND WORKTYPE = @WORKTYPE";
				data.ExecuteNonQuery(sqltext, Params);
				
				return result;
			}
			catch (Exception exception)
			{
				throw new LogonException(exception.Message, exception);
			}

		}


		/// <summary>
		/// This method only reads the current counter and does not insert or increment, so it
		/// returns the last number handed out for the key.
		/// </summary>
		public int GetMaxNo_sql(String officeid, String doctorid, String schedultype, DateTime date, string workType)
		{
			object result;
			string DATE = "";
			try
			{
				string sqltext = "";
				QueryParameterCollection Params = new QueryParameterCollection(4);

				if (data.DatabaseType == DatabaseType.Oracle)
				{
					DATE = "\"DATE\"";
				}
				else
				{
					DATE = "DATE";
				}
				Params.Add("@OFFICEID", officeid);
				Params.Add("@DOCTORID", doctorid);
				Params.Add("@SCHEDULTYPE", schedultype);
				Params.Add("@GetDATE", date.Date);
				Params.Add("@WORKTYPE", workType);

				sqltext = "select max(max) MAX from F_SCHECUL_MAX WHERE  OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND SCHEDULTYPE=@SCHEDULTYPE AND " + DATE + "=@GetDATE AND WORKTYPE = @WORKTYPE";
				result =  data.ExecuteScalar(sqltext, Params);
				// When no row matches, max returns a database null, and the method gives 0 in that
				// case. Example: before any GetMaxNo call for this key it returns 0, and after
				// three calls it returns 3.
				return result == DBNull.Value ? 0 : Convert.ToInt32(result);
			}
			catch (Exception exception)
			{
				// The database type and the quoted or bare DATE text are added to the message to
				// show which SQL form was sent.
				throw new LogonException(exception.Message+ "DatabaseType:["+data.DatabaseType.ToString() +"]  strDate：" + DATE, exception);
			}

		}
	}
}
