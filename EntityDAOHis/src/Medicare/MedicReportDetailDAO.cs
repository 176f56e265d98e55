/*
 * Stores lines of T_MEDICREPORT_DETAIL, each holding a DETAILNAME and a MONEY amount, and locates
 * them by the INHOSID and INHOSTIMES pair. Writes go through the injected IDataAccess one row at a
 * time, with a parameterized statement bound from the row's columns. Reads fill a new
 * MedicReportDetailData. updateEntity dispatches on the RowState of pending changes, while
 * insertEntity and deleteEntity act on every row of the table. Every failure is rethrown as a
 * LogonException.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Data ;
using EntityData.His.Medicare;
using System.Collections ;


namespace EntityDAO.His.Medicare 
{
	public class MedicReportDetailDAO : IEntityDAO
	{
		/// <summary>
		/// Null unless the IDataAccess constructor was used, and every method calls through it.
		/// </summary>
		private IDataAccess data;
		
        public MedicReportDetailDAO():base()
		{
		}
		
		 public MedicReportDetailDAO(IDataAccess data) : base()
		{	
			this.data = data;
		}
		#region IEntityDAO 成员

		/// <summary>
		/// Inserts every row of T_MEDICREPORT_DETAIL whatever its RowState, running one INSERT per
		/// row.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{

			try
			{
		    	SqlStruct sqlStruct = new SqlStruct();

				sqlStruct.SqlString = "INSERT INTO T_MEDICREPORT_DETAIL (DETAILNAME,MONEY,INHOSID,INHOSTIMES) "
					+ "values (@DETAILNAME,@MONEY,@INHOSID,@INHOSTIMES)";

				sqlStruct.ParamFields =new ParamField[]{
															new ParamField("@DETAILNAME","DETAILNAME"),
															new ParamField("@MONEY","MONEY"),
															new ParamField("@INHOSID","INHOSID"),
															new ParamField("@INHOSTIMES","INHOSTIMES")};

				foreach(DataRow row in entityData.Tables["T_MEDICREPORT_DETAIL"].Rows)
				{
					data.ExecuteNonQuery(row,sqlStruct);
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
				SqlStruct sqlStruct = new SqlStruct();

				// With no pending changes GetChanges returns null and the method returns at once.
				// The loop then calls GetChanges again and iterates a second copy of the same
				// changes.
				if (entityData.GetChanges() == null) return;
				foreach(DataRow row in entityData.GetChanges().Tables["T_MEDICREPORT_DETAIL"].Rows)
				{
					switch(row.RowState)
					{
						case DataRowState.Added:

							// The column list puts INHOSTIMES before INHOSID, unlike insertEntity,
							// but the values list follows the same order, so each column still
							// receives its same-named parameter.
							sqlStruct.SqlString = "INSERT INTO T_MEDICREPORT_DETAIL (DETAILNAME,MONEY,INHOSTIMES,INHOSID) "
								+ "values (@DETAILNAME,@MONEY,@INHOSTIMES,@INHOSID)";

							sqlStruct.ParamFields =new ParamField[]{
																		new ParamField("@DETAILNAME","DETAILNAME"),
																		new ParamField("@MONEY","MONEY"),
																		new ParamField("@INHOSID","INHOSID"),
																		new ParamField("@INHOSTIMES","INHOSTIMES")};

							data.ExecuteNonQuery(row,sqlStruct);
							break;

						case DataRowState.Deleted:

							// Removes every line that shares this INHOSID and INHOSTIMES, so one
							// deleted DataRow clears several database rows when the pair is not
							// unique.
							sqlStruct.SqlString = "DELETE T_MEDICREPORT_DETAIL WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES";

							sqlStruct.ParamFields =new ParamField[]{
																		new ParamField("@INHOSID","INHOSID"),
																		new ParamField("@INHOSTIMES","INHOSTIMES")
																	};

							// Restores the original values on the GetChanges copy, so the key
							// columns of the deleted row can be read for binding.
							row.RejectChanges();

							data.ExecuteNonQuery(row,sqlStruct);
							break;

						case DataRowState.Modified:

							// Only DETAILNAME and MONEY change, and the key pair selects the rows.
							// As with the DELETE, every row with that pair receives the same
							// values.
							sqlStruct.SqlString = "UPDATE T_MEDICREPORT_DETAIL SET DETAILNAME=@DETAILNAME,MONEY=@MONEY "
								+ "WHERE INHOSTIMES=@INHOSTIMES AND INHOSID=@INHOSID";

							sqlStruct.ParamFields =new ParamField[]{
																		new ParamField("@DETAILNAME","DETAILNAME"),
																		new ParamField("@MONEY","MONEY"),
																		new ParamField("@INHOSID","INHOSID"),
																		new ParamField("@INHOSTIMES","INHOSTIMES")};

							data.ExecuteNonQuery(row,sqlStruct);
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
		/// Deletes by the key pair for every row in the table, not only for rows marked Deleted.
		/// </summary>
		public void deleteEntity(System.Data.DataSet entityData)
		{

			try
			{
				SqlStruct sqlStruct = new SqlStruct();

				sqlStruct.SqlString = "DELETE T_MEDICREPORT_DETAIL WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES";

				sqlStruct.ParamFields =new ParamField[]{
															new ParamField("@INHOSID","INHOSID"),
															new ParamField("@INHOSTIMES","INHOSTIMES")
														};

				foreach(DataRow row in entityData.Tables["T_MEDICREPORT_DETAIL"].Rows)
				{
					data.ExecuteNonQuery(row,sqlStruct);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Expects strKeyValue to be an ArrayList of at least two items, INHOSID then INHOSTIMES.
		/// Any other object throws InvalidCastException and a shorter list throws
		/// ArgumentOutOfRangeException, and both are rethrown as a LogonException.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{

			try
			{
				SqlStruct sqlStruct = new SqlStruct();

				string strQuery = "";


				strQuery = "SELECT * from T_MEDICREPORT_DETAIL WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES";

				QueryParameterCollection paras = new QueryParameterCollection(1);

				paras.Add("@INHOSID",((ArrayList)strKeyValue)[0]);
				paras.Add("@INHOSTIMES",((ArrayList)strKeyValue)[1]);

				EntityData.His.Medicare.MedicReportDetailData ds = new EntityData.His.Medicare.MedicReportDetailData();

				data.ExecuteDataset(strQuery,paras,ds,"T_MEDICREPORT_DETAIL");

				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Runs the same query as the object overload, with the list already typed. SELECT *
		/// returns whatever columns the table currently has.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{

			try
			{
				SqlStruct sqlStruct = new SqlStruct();

				string strQuery = "";


				strQuery = "SELECT * from T_MEDICREPORT_DETAIL WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES";

				QueryParameterCollection paras = new QueryParameterCollection(1);

				paras.Add("@INHOSID",KeyValue[0]);
				paras.Add("@INHOSTIMES",KeyValue[1]);

				EntityData.His.Medicare.MedicReportDetailData ds = new EntityData.His.Medicare.MedicReportDetailData();

				data.ExecuteDataset(strQuery,paras,ds,"T_MEDICREPORT_DETAIL");

				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion
	}
}
