/*
 * Reads and writes rows of the I_BALANCE_DETAIL table, where BALANCEID and ITEMNAME together
 * identify one item value of a balance. The write methods walk the I_BALANCE_DETAIL table of a
 * DataSet and run one parameterized statement per row through the shared IDataAccess. The finders
 * fill a new MIBalanceDetailData. Every method catches any failure and rethrows it as
 * LogonException, with the original as the inner exception.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Medicare;

namespace EntityDAO.His.Medicare
{
	public class MIBalanceDetailDAO : IEntityDAO
	{
		/// <summary>
		/// Set only by the IDataAccess constructor. After the parameterless constructor it stays
		/// null, so every method fails with a null reference, which is rethrown as LogonException.
		/// </summary>
		private IDataAccess data;
		
		public MIBalanceDetailDAO()
		{
		}

		public MIBalanceDetailDAO(IDataAccess data)
		{
            this.data = data;
		}

		#region IEntityDAO members

		/// <summary>
		/// Inserts every row of the I_BALANCE_DETAIL table whatever its RowState, one statement per
		/// row. No transaction is opened here, so this method does not undo rows sent before a
		/// failing one.
		/// </summary>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				sqlStruct.SqlString = "INSERT INTO I_BALANCE_DETAIL (BALANCEID,ITEMNAME,ITEMVALUES) values (@BALANCEID,@ITEMNAME,@ITEMVALUES)";
				// Each ParamField pairs a SQL parameter name with the name of the row column that
				// supplies its value.
				sqlStruct.ParamFields = new ParamField[] {
														 new ParamField("@BALANCEID","BALANCEID"),
														 new ParamField("@ITEMNAME","ITEMNAME"),
														 new ParamField("@ITEMVALUES","ITEMVALUES")
													 };

                foreach (System.Data.DataRow row in entityData.Tables["I_BALANCE_DETAIL"].Rows)
				{
					data.ExecuteNonQuery(row,sqlStruct);
				}

			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Writes only pending changes. GetChanges returns a copy holding the added, deleted and
		/// modified rows, and each row's RowState picks the INSERT, DELETE or UPDATE. Rows in any
		/// other state match no case and are skipped.
		/// </summary>
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				if (entityData.GetChanges() == null)
					return;
				// One SqlStruct is reused for all rows, so every case sets both SqlString and
				// ParamFields before executing.
				SqlStruct sqlStruct = new SqlStruct();
                foreach (System.Data.DataRow row
					in entityData.GetChanges().Tables["I_BALANCE_DETAIL"].Rows)
				{
					switch(row.RowState)
					{
						case DataRowState.Added:
						
							sqlStruct.SqlString = "INSERT INTO I_BALANCE_DETAIL (BALANCEID,ITEMNAME,ITEMVALUES) values (@BALANCEID,@ITEMNAME,@ITEMVALUES)";
							sqlStruct.ParamFields = new ParamField[] {
															 new ParamField("@BALANCEID","BALANCEID"),
															 new ParamField("@ITEMNAME","ITEMNAME"),
															 new ParamField("@ITEMVALUES","ITEMVALUES")
														 };

							data.ExecuteNonQuery(row,sqlStruct);

							break;
							
						case DataRowState.Deleted:
						
							sqlStruct.SqlString = "DELETE I_BALANCE_DETAIL WHERE BALANCEID=@BALANCEID AND ITEMNAME=@ITEMNAME";
							sqlStruct.ParamFields = new ParamField[]{
								 new ParamField("@BALANCEID","BALANCEID"),
								new ParamField("@ITEMNAME","ITEMNAME")
							};
                            // A Deleted row's current values can't be read. Rejecting its changes
                            // on this copy restores the original BALANCEID and ITEMNAME so they
                            // can be bound to the DELETE.
                            row.RejectChanges();
							data.ExecuteNonQuery(row,sqlStruct);

							break;
							
						case DataRowState.Modified:
						
							// Only ITEMVALUES is written; BALANCEID and ITEMNAME serve only to
							// find the row in the WHERE clause.
							sqlStruct.SqlString = "UPDATE I_BALANCE_DETAIL SET ITEMVALUES=@ITEMVALUES WHERE BALANCEID=@BALANCEID AND ITEMNAME=@ITEMNAME";
							sqlStruct.ParamFields = new ParamField[]{
							new ParamField("@ITEMVALUES","ITEMVALUES"),
                            new ParamField("@BALANCEID","BALANCEID"),
							new ParamField("@ITEMNAME","ITEMNAME")
							};

							data.ExecuteNonQuery(row,sqlStruct);

							break;
					}
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Deletes the database row that matches each dataset row's BALANCEID and ITEMNAME,
		/// regardless of the dataset row's RowState.
		/// </summary>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				sqlStruct.SqlString = "DELETE FROM I_BALANCE_DETAIL WHERE BALANCEID=@BALANCEID AND ITEMNAME=@ITEMNAME";
				sqlStruct.ParamFields = new ParamField[]{
								new ParamField("@BALANCEID","BALANCEID"),
								new ParamField("@ITEMNAME","ITEMNAME")
							};

	            foreach (System.Data.DataRow row in entityData.Tables["I_BALANCE_DETAIL"].Rows)
				{
					data.ExecuteNonQuery(row,sqlStruct);
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string sqlstring = "";
				QueryParameterCollection parameters;
                MIBalanceDetailData findDS = new MIBalanceDetailData();
				sqlstring = "SELECT I_BALANCE_DETAIL.BALANCEID,I_BALANCE_DETAIL.ITEMNAME,I_BALANCE_DETAIL.ITEMVALUES from I_BALANCE_DETAIL WHERE BALANCEID=@BALANCEID AND ITEMNAME=@ITEMNAME";
				parameters = new QueryParameterCollection(2);
				parameters.Add("@BALANCEID",strKeyValue);
				parameters.Add("@ITEMNAME",strKeyValue);
                data.ExecuteDataset(sqlstring, parameters, (System.Data.DataSet)findDS, "I_BALANCE_DETAIL");
				return findDS;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// KeyValue[0] is the BALANCEID and KeyValue[1] the ITEMNAME. A list with fewer than two
		/// items throws ArgumentOutOfRangeException, which is rethrown as LogonException.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string sqlstring = "";
				QueryParameterCollection parameters;
                MIBalanceDetailData findDS = new MIBalanceDetailData();
				sqlstring = "SELECT I_BALANCE_DETAIL.BALANCEID,I_BALANCE_DETAIL.ITEMNAME,I_BALANCE_DETAIL.ITEMVALUES from I_BALANCE_DETAIL WHERE BALANCEID=@BALANCEID AND ITEMNAME=@ITEMNAME";
				parameters = new QueryParameterCollection(2);
				parameters.Add("@BALANCEID",KeyValue[0]);
				parameters.Add("@ITEMNAME",KeyValue[1]);
                data.ExecuteDataset(sqlstring, parameters, (System.Data.DataSet)findDS, "I_BALANCE_DETAIL");
				return findDS;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}


        //根据BalanceID 查找
        public System.Data.DataSet FindByBalanceID(string BalanceID)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlstring = "";
                QueryParameterCollection parameters;
                MIBalanceDetailData findDS = new MIBalanceDetailData();
                // Returns all item rows of one balance, unlike the two-key lookup, which matches a
                // single item.
                sqlstring = "SELECT I_BALANCE_DETAIL.BALANCEID,I_BALANCE_DETAIL.ITEMNAME,I_BALANCE_DETAIL.ITEMVALUES from I_BALANCE_DETAIL WHERE BALANCEID=@BALANCEID ";
                parameters = new QueryParameterCollection(1);
                parameters.Add("@BALANCEID", BalanceID);
                data.ExecuteDataset(sqlstring, parameters, (System.Data.DataSet)findDS, "I_BALANCE_DETAIL");
                return findDS;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Removes all items of one balance with a single statement, instead of one statement per
        /// dataset row as deleteEntity does.
        /// </summary>
        public void DeleteByBalanceID(string BalanceID)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlstring = @"DELETE  from I_BALANCE_DETAIL WHERE BALANCEID=@BALANCEID";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@BALANCEID", BalanceID);
                data.ExecuteNonQuery(sqlstring, parameters);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
		#endregion
    }
}
