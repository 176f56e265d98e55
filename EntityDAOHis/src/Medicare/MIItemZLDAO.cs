/*
 * Reads and writes rows of the I_ITEMZL table through an injected IDataAccess, moving data between
 * the database and DataSets whose table is named I_ITEMZL. Each write walks that table's rows and
 * runs one parameterized statement per row, with the ParamField list naming the parameter and
 * column pairs to bind from the row. Reads fill a new MIItemZLData. updateEntity picks INSERT,
 * UPDATE or DELETE from each pending row's RowState, while insertEntity and deleteEntity apply one
 * fixed statement to every row. Every method rethrows any failure as a LogonException that carries
 * the original message and inner exception, and all of them need the IDataAccess constructor to
 * have been used.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.Medicare;


namespace EntityDAO.His.Medicare 
{
	public class MIItemZLDAO : IEntityDAO
	{
		/// <summary>
		/// Set only by the IDataAccess constructor. After the parameterless constructor it stays
		/// null, so every call below fails with a NullReferenceException, which surfaces as a
		/// LogonException.
		/// </summary>
		private IDataAccess data;
		
        public MIItemZLDAO() :base()
		{
		}
		
		 /// <summary>
		 /// This is the only constructor that makes the methods usable; the IDataAccess it receives
		 /// runs every statement and query.
		 /// </summary>
		 public MIItemZLDAO(IDataAccess data) : base()
		{	
			this.data = data;
		}

		#region IEntityDAO 成员

		/// <summary>
		/// Inserts every row of the I_ITEMZL table whatever its RowState, so unchanged and modified
		/// rows are also sent as INSERTs. If the DataSet has no table of that name, Tables returns
		/// null and the loop throws.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{

			try
			{
		    	SqlStruct sqlStruct = new SqlStruct();

				sqlStruct.SqlString = "INSERT INTO I_ITEMZL (ITEMID,ITEMNAME,SPEC,DOSAGETYPE,UNIT,UNITPRICE,SPELLNO,ITEMTYPE,"
					+ "FEETYPE,GRADE,PAYRATE,PRE1,PRE2,PRE3,PRE4,PRE5,OPID,TRANDT) "
					+ "values (@ITEMID,@ITEMNAME,@SPEC,@DOSAGETYPE,@UNIT,@UNITPRICE,@SPELLNO,@ITEMTYPE,"
					+ "@FEETYPE,@GRADE,@PAYRATE,@PRE1,@PRE2,@PRE3,@PRE4,@PRE5,@OPID,@TRANDT)";

				// The statement text and bindings are built once and reused for each row; only the
				// row that supplies the values changes from one execution to the next.
				sqlStruct.ParamFields =new ParamField[]{
															new ParamField("ITEMID","ITEMID"),
															new ParamField("ITEMNAME","ITEMNAME"),
															new ParamField("SPEC","SPEC"),
															new ParamField("DOSAGETYPE","DOSAGETYPE"),
															new ParamField("UNIT","UNIT"),
															new ParamField("UNITPRICE","UNITPRICE"),
															new ParamField("SPELLNO","SPELLNO"),
															new ParamField("ITEMTYPE","ITEMTYPE"),
															new ParamField("FEETYPE","FEETYPE"),
															new ParamField("GRADE","GRADE"),
															new ParamField("PAYRATE","PAYRATE"),
															new ParamField("PRE1","PRE1"),
															new ParamField("PRE2","PRE2"),
															new ParamField("PRE3","PRE3"),
															new ParamField("PRE4","PRE4"),
															new ParamField("PRE5","PRE5"),
															new ParamField("OPID","OPID"),
															new ParamField("TRANDT","TRANDT")};

				foreach(DataRow row in entityData.Tables["I_ITEMZL"].Rows)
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
		/// Applies only pending changes. GetChanges returns a copy holding just the added, modified
		/// and deleted rows, and returns null when there are none, which ends the call without
		/// touching the database.
		/// </summary>
		public void updateEntity(System.Data.DataSet entityData)
		{

			try
			{
				SqlStruct sqlStruct = new SqlStruct();

				DataSet changes = entityData.GetChanges();
				if(changes == null)
					return;
				foreach(DataRow row in changes.Tables["I_ITEMZL"].Rows)
				{
					// GetChanges leaves out unchanged rows, so only these three states arrive. The
					// same SqlStruct is reassigned in each case before use.
					switch(row.RowState)
					{
						case DataRowState.Added:

							sqlStruct.SqlString = "INSERT INTO I_ITEMZL (ITEMID,ITEMNAME,SPEC,DOSAGETYPE,UNIT,UNITPRICE,SPELLNO,ITEMTYPE,"
								+ "FEETYPE,GRADE,PAYRATE,PRE1,PRE2,PRE3,PRE4,PRE5,OPID,TRANDT) "
								+ "values (@ITEMID,@ITEMNAME,@SPEC,@DOSAGETYPE,@UNIT,@UNITPRICE,@SPELLNO,@ITEMTYPE,"
								+ "@FEETYPE,@GRADE,@PAYRATE,@PRE1,@PRE2,@PRE3,@PRE4,@PRE5,@OPID,@TRANDT)";

							sqlStruct.ParamFields =new ParamField[]{
																		new ParamField("ITEMID","ITEMID"),
																		new ParamField("ITEMNAME","ITEMNAME"),
																		new ParamField("SPEC","SPEC"),
																		new ParamField("DOSAGETYPE","DOSAGETYPE"),
																		new ParamField("UNIT","UNIT"),
																		new ParamField("UNITPRICE","UNITPRICE"),
																		new ParamField("SPELLNO","SPELLNO"),
																		new ParamField("ITEMTYPE","ITEMTYPE"),
																		new ParamField("FEETYPE","FEETYPE"),
																		new ParamField("GRADE","GRADE"),
																		new ParamField("PAYRATE","PAYRATE"),
																		new ParamField("PRE1","PRE1"),
																		new ParamField("PRE2","PRE2"),
																		new ParamField("PRE3","PRE3"),
																		new ParamField("PRE4","PRE4"),
																		new ParamField("PRE5","PRE5"),
																		new ParamField("OPID","OPID"),
																		new ParamField("TRANDT","TRANDT")};

							data.ExecuteNonQuery(row,sqlStruct);
							break;

						case DataRowState.Deleted:

							sqlStruct.SqlString = "DELETE I_ITEMZL WHERE ITEMID=@ITEMID";

							sqlStruct.ParamFields =new ParamField[]{
																		new ParamField("@ITEMID","ITEMID")
																	};

							// The current values of a deleted row cannot be read, so RejectChanges
							// restores its original values on this copy and lets ITEMID be bound.
							// The caller's DataSet still holds the row marked deleted.
							row.RejectChanges();

							data.ExecuteNonQuery(row,sqlStruct);
							break;

						case DataRowState.Modified:

							// ITEMID is left out of SET and bound last for the WHERE clause, so it
							// only locates the row. All seventeen other columns are rewritten, not
							// just the ones that changed.
							sqlStruct.SqlString = "UPDATE I_ITEMZL SET ITEMNAME=@ITEMNAME,SPEC=@SPEC,DOSAGETYPE=@DOSAGETYPE,UNIT=@UNIT,UNITPRICE=@UNITPRICE,SPELLNO=@SPELLNO,"
								+ "ITEMTYPE=@ITEMTYPE,FEETYPE=@FEETYPE,GRADE=@GRADE,PAYRATE=@PAYRATE,PRE1=@PRE1,PRE2=@PRE2,PRE3=@PRE3,PRE4=@PRE4,"
								+ "PRE5=@PRE5,OPID=@OPID,TRANDT=@TRANDT WHERE ITEMID=@ITEMID";

							sqlStruct.ParamFields =new ParamField[]{
																		new ParamField("ITEMNAME","ITEMNAME"),
																		new ParamField("SPEC","SPEC"),
																		new ParamField("DOSAGETYPE","DOSAGETYPE"),
																		new ParamField("UNIT","UNIT"),
																		new ParamField("UNITPRICE","UNITPRICE"),
																		new ParamField("SPELLNO","SPELLNO"),
																		new ParamField("ITEMTYPE","ITEMTYPE"),
																		new ParamField("FEETYPE","FEETYPE"),
																		new ParamField("GRADE","GRADE"),
																		new ParamField("PAYRATE","PAYRATE"),
																		new ParamField("PRE1","PRE1"),
																		new ParamField("PRE2","PRE2"),
																		new ParamField("PRE3","PRE3"),
																		new ParamField("PRE4","PRE4"),
																		new ParamField("PRE5","PRE5"),
																		new ParamField("OPID","OPID"),
																		new ParamField("TRANDT","TRANDT"),
																		new ParamField("ITEMID","ITEMID")};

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
		/// Deletes by ITEMID for every row in the table, whatever its RowState, so rows the caller
		/// did not mark as deleted are removed too.
		/// </summary>
		public void deleteEntity(System.Data.DataSet entityData)
		{

			try
			{
				SqlStruct sqlStruct = new SqlStruct();

				sqlStruct.SqlString = "DELETE I_ITEMZL WHERE ITEMID=@ITEMID";

				sqlStruct.ParamFields =new ParamField[]{
															new ParamField("@ITEMID","ITEMID")
														};

				foreach(DataRow row in entityData.Tables["I_ITEMZL"].Rows)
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
		/// Returns a new MIItemZLData filled with the row whose ITEMID equals the key. Nothing here
		/// checks the row count, so an unknown key returns the dataset with no matching rows rather
		/// than failing.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{

			try
			{
				SqlStruct sqlStruct = new SqlStruct();

				string strQuery = "";


				strQuery = "SELECT I_ITEMZL.ITEMID,I_ITEMZL.ITEMNAME,I_ITEMZL.SPEC,I_ITEMZL.DOSAGETYPE,I_ITEMZL.UNIT,I_ITEMZL.UNITPRICE,"
					+ "I_ITEMZL.SPELLNO,I_ITEMZL.ITEMTYPE,I_ITEMZL.FEETYPE,I_ITEMZL.GRADE,I_ITEMZL.PAYRATE,I_ITEMZL.PRE1,I_ITEMZL.PRE2,"
					+ "I_ITEMZL.PRE3,I_ITEMZL.PRE4,I_ITEMZL.PRE5,I_ITEMZL.OPID,I_ITEMZL.TRANDT from I_ITEMZL WHERE ITEMID=@ITEMID";

                
				QueryParameterCollection paras = new QueryParameterCollection(1);

				paras.Add("@ITEMID",strKeyValue);

				EntityData.His.Medicare.MIItemZLData ds = new EntityData.His.Medicare.MIItemZLData();

				data.ExecuteDataset(strQuery,paras,ds,"I_ITEMZL");

				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Only the first list element is used as ITEMID and any extra elements are ignored. An
		/// empty list throws ArgumentOutOfRangeException, which is rethrown as a LogonException.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{

			try
			{
				SqlStruct sqlStruct = new SqlStruct();

				string strQuery = "";


				strQuery = "SELECT I_ITEMZL.ITEMID,I_ITEMZL.ITEMNAME,I_ITEMZL.SPEC,I_ITEMZL.DOSAGETYPE,I_ITEMZL.UNIT,I_ITEMZL.UNITPRICE,"
					+ "I_ITEMZL.SPELLNO,I_ITEMZL.ITEMTYPE,I_ITEMZL.FEETYPE,I_ITEMZL.GRADE,I_ITEMZL.PAYRATE,I_ITEMZL.PRE1,I_ITEMZL.PRE2,"
					+ "I_ITEMZL.PRE3,I_ITEMZL.PRE4,I_ITEMZL.PRE5,I_ITEMZL.OPID,I_ITEMZL.TRANDT from I_ITEMZL WHERE ITEMID=@ITEMID";

                
				QueryParameterCollection paras = new QueryParameterCollection(1);

				paras.Add("@ITEMID",KeyValue[0]);

				EntityData.His.Medicare.MIItemZLData ds = new EntityData.His.Medicare.MIItemZLData();

				data.ExecuteDataset(strQuery,paras,ds,"I_ITEMZL");

				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// Loads the whole I_ITEMZL table with no filter, using the ExecuteDataset overload that
		/// takes no parameters.
		/// </summary>
		public DataSet FindAll()
		{

			try
			{
				string strQuery = "";


				strQuery = "SELECT I_ITEMZL.ITEMID,I_ITEMZL.ITEMNAME,I_ITEMZL.SPEC,I_ITEMZL.DOSAGETYPE,I_ITEMZL.UNIT,I_ITEMZL.UNITPRICE,"
					+ "I_ITEMZL.SPELLNO,I_ITEMZL.ITEMTYPE,I_ITEMZL.FEETYPE,I_ITEMZL.GRADE,I_ITEMZL.PAYRATE,I_ITEMZL.PRE1,I_ITEMZL.PRE2,"
					+ "I_ITEMZL.PRE3,I_ITEMZL.PRE4,I_ITEMZL.PRE5,I_ITEMZL.OPID,I_ITEMZL.TRANDT from I_ITEMZL";

                
				EntityData.His.Medicare.MIItemZLData ds = new EntityData.His.Medicare.MIItemZLData();

				data.ExecuteDataset(strQuery,ds,"I_ITEMZL");

				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		#endregion

		/// <summary>
		/// Reads just PAYRATE for one item into a plain DataSet and converts it through its string
		/// form; for example, a stored 0.2 becomes "0.2" and then 0.2.
		/// </summary>
		public double GetPayRate(string ItemID)
		{			
			try
			{
				string strQuery = "";


				strQuery = "SELECT I_ITEMZL.PAYRATE FROM I_ITEMZL WHERE ITEMID=@ITEMID";

				SqlStruct sqlStruct = new SqlStruct();

                QueryParameterCollection paras = new QueryParameterCollection(1);

				paras.Add("@ITEMID",ItemID);

				DataSet ds = new DataSet();

				data.ExecuteDataset(strQuery,paras,ds,"I_ITEMZL");

				// A missing item raises an exception whose message names the ItemID. It is thrown
				// inside the try, so the catch below rewraps it as a LogonException with the same
				// message.
				if(ds.Tables[0].Rows.Count<1)
					throw new Exception("未检测到检治项目自负比例:" + ItemID);

				return Convert.ToDouble(ds.Tables[0].Rows[0]["PAYRATE"].ToString());
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
	}
}
