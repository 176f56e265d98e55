/*
 * Reads and writes rows of the YB_MEDICINE_INFO table through the IDataAccess handed to the
 * constructor. The write methods walk the YB_MEDICINE_INFO table of a caller's DataSet and run one
 * parameterized statement per row. Each ParamField ties an @parameter to the row column of the
 * same name, so the DataSet's column names must match. AKA060 is the key in every WHERE clause,
 * and the read methods fill a YBMedicineInfoData or plain DataSet. Every public method catches any
 * exception and rethrows it as a LogonException carrying the original as inner exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Medicare;
namespace EntityDAO.His.Medicare
{
	public class YBMedicineInfoDAO:IEntityDAO
	{
		/// <summary>
		/// Shared by every method. It is only assigned by the IDataAccess constructor, so it must
		/// be set before any call, or each method fails with a LogonException.
		/// </summary>
		private IDataAccess data;
		/// <summary>
		/// Leaves data null, so an instance built this way cannot run any query.
		/// </summary>
		public YBMedicineInfoDAO()
		{
		}
		public YBMedicineInfoDAO(IDataAccess data)
		{
			this.data=data;
		}
		/// <summary>
		/// Inserts every row of the table whatever its RowState, one ExecuteNonQuery per row in
		/// table order. An exception stops the loop at the failing row and surfaces as a
		/// LogonException.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// Built once and reused for all rows; only the row values passed alongside change
				// from call to call.
				SqlStruct sqlStruct=new SqlStruct();

				sqlStruct.SqlString="INSERT INTO YB_MEDICINE_INFO (AAE011,AAE013,AAE030,AAE031,AAE035,AAE036,AAE101,AKA021,AKA032,AKA033,AKA060,AKA061,AKA062,AKA063,AKA064,AKA065,AKA066,AKA067,AKA068,AKA070,AKA071,AKA072,AKA073,AKA074,AKA075,AKA076,AKA077,AKA078,AKA079,AKA080,AKA081,AKA082,AKA083,AKA088,AKC069,AKC321,SPECID) values (@AAE011,@AAE013,@AAE030,@AAE031,@AAE035,@AAE036,@AAE101,@AKA021,@AKA032,@AKA033,@AKA060,@AKA061,@AKA062,@AKA063,@AKA064,@AKA065,@AKA066,@AKA067,@AKA068,@AKA070,@AKA071,@AKA072,@AKA073,@AKA074,@AKA075,@AKA076,@AKA077,@AKA078,@AKA079,@AKA080,@AKA081,@AKA082,@AKA083,@AKA088,@AKC069,@AKC321,@SPECID)";
				// One ParamField per column, in the same order as the INSERT column list; the
				// first argument is the SQL parameter and the second the DataRow column it is read
				// from.
				sqlStruct.ParamFields=new ParamField[]{new ParamField("@AAE011","AAE011"),
														  new ParamField("@AAE013","AAE013"),
														  new ParamField("@AAE030","AAE030"),
														  new ParamField("@AAE031","AAE031"),
														  new ParamField("@AAE035","AAE035"),
														  new ParamField("@AAE036","AAE036"),
														  new ParamField("@AAE101","AAE101"),
														  new ParamField("@AKA021","AKA021"),
														  new ParamField("@AKA032","AKA032"),
														  new ParamField("@AKA033","AKA033"),
														  new ParamField("@AKA060","AKA060"),
														  new ParamField("@AKA061","AKA061"),
														  new ParamField("@AKA062","AKA062"),
														  new ParamField("@AKA063","AKA063"),
														  new ParamField("@AKA064","AKA064"),
														  new ParamField("@AKA065","AKA065"),
														  new ParamField("@AKA066","AKA066"),
														  new ParamField("@AKA067","AKA067"),
														  new ParamField("@AKA068","AKA068"),
														  new ParamField("@AKA070","AKA070"),
														  new ParamField("@AKA071","AKA071"),
														  new ParamField("@AKA072","AKA072"),
														  new ParamField("@AKA073","AKA073"),
														  new ParamField("@AKA074","AKA074"),
														  new ParamField("@AKA075","AKA075"),
														  new ParamField("@AKA076","AKA076"),
														  new ParamField("@AKA077","AKA077"),
														  new ParamField("@AKA078","AKA078"),
														  new ParamField("@AKA079","AKA079"),
														  new ParamField("@AKA080","AKA080"),
														  new ParamField("@AKA081","AKA081"),
														  new ParamField("@AKA082","AKA082"),
														  new ParamField("@AKA083","AKA083"),
														  new ParamField("@AKA088","AKA088"),
														  new ParamField("@AKC069","AKC069"),
														  new ParamField("@AKC321","AKC321"),
														  new ParamField("@SPECID","SPECID")};
				// If the DataSet has no table by this name, the indexer yields null and reading
				// Rows throws, which ends in a LogonException.
				foreach(DataRow dr in entityData.Tables["YB_MEDICINE_INFO"].Rows)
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
		/// Syncs pending changes: GetChanges keeps only Added, Deleted and Modified rows and
		/// returns them as a copy, so the caller's DataSet keeps its changes pending after this
		/// runs. With no pending changes GetChanges returns null, and the call ends in a
		/// LogonException.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				// Shared across rows. Every case below sets both SqlString and ParamFields before
				// executing, so a previous row's statement never carries over.
				SqlStruct sqlStruct=new SqlStruct();

				foreach(DataRow dr in entityData.GetChanges().Tables["YB_MEDICINE_INFO"].Rows)
				{
					// Any RowState other than the three cases matches no branch and runs no
					// statement.
					switch(dr.RowState)
					{
						// A newly added row gets the same INSERT that insertEntity uses.
						case DataRowState.Added:

							sqlStruct.SqlString="INSERT INTO YB_MEDICINE_INFO (AAE011,AAE013,AAE030,AAE031,AAE035,AAE036,AAE101,AKA021,AKA032,AKA033,AKA060,AKA061,AKA062,AKA063,AKA064,AKA065,AKA066,AKA067,AKA068,AKA070,AKA071,AKA072,AKA073,AKA074,AKA075,AKA076,AKA077,AKA078,AKA079,AKA080,AKA081,AKA082,AKA083,AKA088,AKC069,AKC321,SPECID) values (@AAE011,@AAE013,@AAE030,@AAE031,@AAE035,@AAE036,@AAE101,@AKA021,@AKA032,@AKA033,@AKA060,@AKA061,@AKA062,@AKA063,@AKA064,@AKA065,@AKA066,@AKA067,@AKA068,@AKA070,@AKA071,@AKA072,@AKA073,@AKA074,@AKA075,@AKA076,@AKA077,@AKA078,@AKA079,@AKA080,@AKA081,@AKA082,@AKA083,@AKA088,@AKC069,@AKC321,@SPECID)";
							sqlStruct.ParamFields=new ParamField[]{new ParamField("@AAE011","AAE011"),
																	  new ParamField("@AAE013","AAE013"),
																	  new ParamField("@AAE030","AAE030"),
																	  new ParamField("@AAE031","AAE031"),
																	  new ParamField("@AAE035","AAE035"),
																	  new ParamField("@AAE036","AAE036"),
																	  new ParamField("@AAE101","AAE101"),
																	  new ParamField("@AKA021","AKA021"),
																	  new ParamField("@AKA032","AKA032"),
																	  new ParamField("@AKA033","AKA033"),
																	  new ParamField("@AKA060","AKA060"),
																	  new ParamField("@AKA061","AKA061"),
																	  new ParamField("@AKA062","AKA062"),
																	  new ParamField("@AKA063","AKA063"),
																	  new ParamField("@AKA064","AKA064"),
																	  new ParamField("@AKA065","AKA065"),
																	  new ParamField("@AKA066","AKA066"),
																	  new ParamField("@AKA067","AKA067"),
																	  new ParamField("@AKA068","AKA068"),
																	  new ParamField("@AKA070","AKA070"),
																	  new ParamField("@AKA071","AKA071"),
																	  new ParamField("@AKA072","AKA072"),
																	  new ParamField("@AKA073","AKA073"),
																	  new ParamField("@AKA074","AKA074"),
																	  new ParamField("@AKA075","AKA075"),
																	  new ParamField("@AKA076","AKA076"),
																	  new ParamField("@AKA077","AKA077"),
																	  new ParamField("@AKA078","AKA078"),
																	  new ParamField("@AKA079","AKA079"),
																	  new ParamField("@AKA080","AKA080"),
																	  new ParamField("@AKA081","AKA081"),
																	  new ParamField("@AKA082","AKA082"),
																	  new ParamField("@AKA083","AKA083"),
																	  new ParamField("@AKA088","AKA088"),
																	  new ParamField("@AKC069","AKC069"),
																	  new ParamField("@AKC321","AKC321"),
																	  new ParamField("@SPECID","SPECID")};
							data.ExecuteNonQuery(dr,sqlStruct);
							break;
						case DataRowState.Deleted:
							// Deletes by key only, so every database row with this AKA060 value
							// goes.
							sqlStruct.SqlString="DELETE YB_MEDICINE_INFO WHERE AKA060=@AKA060";
							sqlStruct.ParamFields=new ParamField[]{new ParamField("@AKA060","AKA060")};
							// A Deleted row's values cannot be read, so RejectChanges first
							// restores it to its original values. This makes AKA060 readable for
							// the parameter and acts only on the copy from GetChanges.
							dr.RejectChanges();
							data.ExecuteNonQuery(dr,sqlStruct);
							break;
						case DataRowState.Modified:

							// AKA060 is absent from SET because it is the WHERE key. A change made
							// to AKA060 itself in the row is therefore not written by this
							// statement.
							sqlStruct.SqlString="UPDATE YB_MEDICINE_INFO SET AAE011=@AAE011,AAE013=@AAE013,AAE030=@AAE030,AAE031=@AAE031,AAE035=@AAE035,AAE036=@AAE036,AAE101=@AAE101,AKA021=@AKA021,AKA032=@AKA032,AKA033=@AKA033,AKA061=@AKA061,AKA062=@AKA062,AKA063=@AKA063,AKA064=@AKA064,AKA065=@AKA065,AKA066=@AKA066,AKA067=@AKA067,AKA068=@AKA068,AKA070=@AKA070,AKA071=@AKA071,AKA072=@AKA072,AKA073=@AKA073,AKA074=@AKA074,AKA075=@AKA075,AKA076=@AKA076,AKA077=@AKA077,AKA078=@AKA078,AKA079=@AKA079,AKA080=@AKA080,AKA081=@AKA081,AKA082=@AKA082,AKA083=@AKA083,AKA088=@AKA088,AKC069=@AKC069,AKC321=@AKC321,SPECID=@SPECID WHERE AKA060=@AKA060";
							// Same order as the SET list, with @AKA060 added last for the WHERE
							// clause.
							sqlStruct.ParamFields=new ParamField[]{new ParamField("@AAE011","AAE011"),
																	  new ParamField("@AAE013","AAE013"),
																	  new ParamField("@AAE030","AAE030"),
																	  new ParamField("@AAE031","AAE031"),
																	  new ParamField("@AAE035","AAE035"),
																	  new ParamField("@AAE036","AAE036"),
																	  new ParamField("@AAE101","AAE101"),
																	  new ParamField("@AKA021","AKA021"),
																	  new ParamField("@AKA032","AKA032"),
																	  new ParamField("@AKA033","AKA033"),
																	  new ParamField("@AKA061","AKA061"),
																	  new ParamField("@AKA062","AKA062"),
																	  new ParamField("@AKA063","AKA063"),
																	  new ParamField("@AKA064","AKA064"),
																	  new ParamField("@AKA065","AKA065"),
																	  new ParamField("@AKA066","AKA066"),
																	  new ParamField("@AKA067","AKA067"),
																	  new ParamField("@AKA068","AKA068"),
																	  new ParamField("@AKA070","AKA070"),
																	  new ParamField("@AKA071","AKA071"),
																	  new ParamField("@AKA072","AKA072"),
																	  new ParamField("@AKA073","AKA073"),
																	  new ParamField("@AKA074","AKA074"),
																	  new ParamField("@AKA075","AKA075"),
																	  new ParamField("@AKA076","AKA076"),
																	  new ParamField("@AKA077","AKA077"),
																	  new ParamField("@AKA078","AKA078"),
																	  new ParamField("@AKA079","AKA079"),
																	  new ParamField("@AKA080","AKA080"),
																	  new ParamField("@AKA081","AKA081"),
																	  new ParamField("@AKA082","AKA082"),
																	  new ParamField("@AKA083","AKA083"),
																	  new ParamField("@AKA088","AKA088"),
																	  new ParamField("@AKC069","AKC069"),
																	  new ParamField("@AKC321","AKC321"),
																	  new ParamField("@SPECID","SPECID"),
																	  new ParamField("@AKA060","AKA060")};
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
		/// Removes, by AKA060, the database row for each row in the table, whatever its RowState.
		/// Rows whose key matches nothing simply affect no records.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				sqlStruct.SqlString="DELETE FROM YB_MEDICINE_INFO WHERE AKA060=@AKA060";
				sqlStruct.ParamFields=new ParamField[]{new ParamField("@AKA060","AKA060")};
					
				foreach(DataRow dr in entityData.Tables["YB_MEDICINE_INFO"].Rows)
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
        /// Looks up by AKA060 and returns a typed YBMedicineInfoData whose YB_MEDICINE_INFO table
        /// holds the matching rows. The key object is bound as a parameter and never spliced into
        /// the SQL text.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection paramList;

                YBMedicineInfoData entityData = new YBMedicineInfoData();
                // Columns are named one by one, so the result carries exactly the 37 fields the
                // write methods use, unlike FindAll.
                strSql = "SELECT YB_MEDICINE_INFO.AAE011,YB_MEDICINE_INFO.AAE013,YB_MEDICINE_INFO.AAE030,YB_MEDICINE_INFO.AAE031,YB_MEDICINE_INFO.AAE035,YB_MEDICINE_INFO.AAE036,YB_MEDICINE_INFO.AAE101,YB_MEDICINE_INFO.AKA021,YB_MEDICINE_INFO.AKA032,YB_MEDICINE_INFO.AKA033,YB_MEDICINE_INFO.AKA060,YB_MEDICINE_INFO.AKA061,YB_MEDICINE_INFO.AKA062,YB_MEDICINE_INFO.AKA063,YB_MEDICINE_INFO.AKA064,YB_MEDICINE_INFO.AKA065,YB_MEDICINE_INFO.AKA066,YB_MEDICINE_INFO.AKA067,YB_MEDICINE_INFO.AKA068,YB_MEDICINE_INFO.AKA070,YB_MEDICINE_INFO.AKA071,YB_MEDICINE_INFO.AKA072,YB_MEDICINE_INFO.AKA073,YB_MEDICINE_INFO.AKA074,YB_MEDICINE_INFO.AKA075,YB_MEDICINE_INFO.AKA076,YB_MEDICINE_INFO.AKA077,YB_MEDICINE_INFO.AKA078,YB_MEDICINE_INFO.AKA079,YB_MEDICINE_INFO.AKA080,YB_MEDICINE_INFO.AKA081,YB_MEDICINE_INFO.AKA082,YB_MEDICINE_INFO.AKA083,YB_MEDICINE_INFO.AKA088,YB_MEDICINE_INFO.AKC069,YB_MEDICINE_INFO.AKC321,YB_MEDICINE_INFO.SPECID from YB_MEDICINE_INFO WHERE AKA060=@AKA060";
                paramList=new QueryParameterCollection(1);
                paramList.Add("@AKA060",strKeyValue);
                				
                // The table name tells ExecuteDataset which table of entityData to fill, matching
                // the name the write methods read from.
                data.ExecuteDataset(strSql,paramList,entityData,"YB_MEDICINE_INFO");
                return entityData;
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }
        /// <summary>
        /// Only the first element of the list is used as the AKA060 value; further elements are
        /// ignored. An empty list throws on KeyValue[0], which comes back as a LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection paramList;

                YBMedicineInfoData entityData = new YBMedicineInfoData();
                strSql = "SELECT YB_MEDICINE_INFO.AAE011,YB_MEDICINE_INFO.AAE013,YB_MEDICINE_INFO.AAE030,YB_MEDICINE_INFO.AAE031,YB_MEDICINE_INFO.AAE035,YB_MEDICINE_INFO.AAE036,YB_MEDICINE_INFO.AAE101,YB_MEDICINE_INFO.AKA021,YB_MEDICINE_INFO.AKA032,YB_MEDICINE_INFO.AKA033,YB_MEDICINE_INFO.AKA060,YB_MEDICINE_INFO.AKA061,YB_MEDICINE_INFO.AKA062,YB_MEDICINE_INFO.AKA063,YB_MEDICINE_INFO.AKA064,YB_MEDICINE_INFO.AKA065,YB_MEDICINE_INFO.AKA066,YB_MEDICINE_INFO.AKA067,YB_MEDICINE_INFO.AKA068,YB_MEDICINE_INFO.AKA070,YB_MEDICINE_INFO.AKA071,YB_MEDICINE_INFO.AKA072,YB_MEDICINE_INFO.AKA073,YB_MEDICINE_INFO.AKA074,YB_MEDICINE_INFO.AKA075,YB_MEDICINE_INFO.AKA076,YB_MEDICINE_INFO.AKA077,YB_MEDICINE_INFO.AKA078,YB_MEDICINE_INFO.AKA079,YB_MEDICINE_INFO.AKA080,YB_MEDICINE_INFO.AKA081,YB_MEDICINE_INFO.AKA082,YB_MEDICINE_INFO.AKA083,YB_MEDICINE_INFO.AKA088,YB_MEDICINE_INFO.AKC069,YB_MEDICINE_INFO.AKC321,YB_MEDICINE_INFO.SPECID from YB_MEDICINE_INFO WHERE AKA060=@AKA060";
                paramList=new QueryParameterCollection(1);
                paramList.Add("@AKA060",KeyValue[0]);
                				
                data.ExecuteDataset(strSql,paramList,entityData,"YB_MEDICINE_INFO");
                return entityData;
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

		/// <summary>
		/// Returns an untyped DataSet from SELECT *, so its columns follow the table's current
		/// definition rather than a fixed list.
		/// </summary>
		public DataSet FindAll()
		{
			try
			{
				string strSql = "SELECT YB_MEDICINE_INFO.* "
				+"FROM YB_MEDICINE_INFO ";
				DataSet ds=new DataSet();

				data.ExecuteDataset(strSql,ds);
				return ds;
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message,error);
			}
		}
		/// <summary>
		/// Without a WHERE clause this removes every row of YB_MEDICINE_INFO; it shares only its
		/// name with the DataSet overload, which deletes by key.
		/// </summary>
		public void deleteEntity()
		{
			try
			{
				string strSql = "DELETE FROM YB_MEDICINE_INFO ";
				data.ExecuteNonQuery(strSql);
			}
			catch(Exception error)
			{
				throw new LogonException(error.Message,error);
			}
		}
	}
}
