/*
 * Reads and writes rows of the I_ITEMYP table through the IDataAccess object passed to the
 * constructor, which is the only state the methods share. The write methods walk the I_ITEMYP
 * table of a DataSet and send one statement per row, using ParamField pairs that name a parameter
 * and the row column it comes from. The read methods fill a new MIItemYPData under the same table
 * name. Every method catches any exception and rethrows it as a LogonException that carries the
 * same message and keeps the original as its inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Medicare;


namespace EntityDAO.His.Medicare
{
	//=================================
	//功能描述：I_ITEMYP的数据访问类。
	//=================================
	public class MIItemYPDAO : IEntityDAO 
	{
		/// <summary>
		/// Only the second constructor sets this. An object built with the parameterless
		/// constructor has no data access, so each method fails with a NullReferenceException that
		/// its catch turns into a LogonException.
		/// </summary>
		private IDataAccess data;
		public MIItemYPDAO()
		{
		}

		public MIItemYPDAO(IDataAccess data)
		{
			this.data = data;
		}

		#region 增、删、改、查

		/// <summary>
		/// Sends the insert once for each row of the I_ITEMYP table, whatever the row's state, and
		/// builds the statement and parameter list once for all rows. If the DataSet has no such
		/// table, the indexer returns null and the loop throws. If one row fails, the rows before
		/// it have already been sent and the remaining rows are skipped.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{

			try
			{
				SqlStruct oSqlStruct = new SqlStruct();
				oSqlStruct.SqlString=@"INSERT INTO I_ITEMYP (ITEMID,ITEMNAME,SPEC,DOSAGETYPE,UNIT,UNITPRICE,SPELLNO,ITEMTYPE,FEETYPE,GRADE,PAYRATE,PRE1,PRE2,PRE3,PRE4,PRE5,OPID,TRANDT) values (ITEMID,ITEMNAME,SPEC,DOSAGETYPE,UNIT,UNITPRICE,SPELLNO,ITEMTYPE,FEETYPE,GRADE,PAYRATE,PRE1,PRE2,PRE3,PRE4,PRE5,OPID,TRANDT)";
				oSqlStruct.ParamFields = new ParamField[]{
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

				
				foreach(DataRow dr in entityData.Tables["I_ITEMYP"].Rows)
				{
					data.ExecuteNonQuery(dr,oSqlStruct);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);			
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct oSqlStruct = new SqlStruct();
				
				// GetChanges returns a copy that holds only added, deleted and modified rows.
				// Unchanged rows therefore produce no statement, and the caller's DataSet keeps
				// its row states. The one SqlStruct gets a new statement and parameter list in
				// each case before it is used.
				foreach(DataRow dr in entityData.GetChanges().Tables["I_ITEMYP"].Rows)
				{						
					switch(dr.RowState)
					{
						case DataRowState.Added:
							oSqlStruct.SqlString=@"INSERT INTO I_ITEMYP (ITEMID,ITEMNAME,SPEC,DOSAGETYPE,UNIT,UNITPRICE,SPELLNO,ITEMTYPE,FEETYPE,GRADE,PAYRATE,PRE1,PRE2,PRE3,PRE4,PRE5,OPID,TRANDT) values (ITEMID,ITEMNAME,SPEC,DOSAGETYPE,UNIT,UNITPRICE,SPELLNO,ITEMTYPE,FEETYPE,GRADE,PAYRATE,PRE1,PRE2,PRE3,PRE4,PRE5,OPID,TRANDT)";
							oSqlStruct.ParamFields = new ParamField[]{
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
							data.ExecuteNonQuery(dr,oSqlStruct);
							break;
						case DataRowState.Deleted:
							oSqlStruct.SqlString=@"DELETE I_ITEMYP WHERE ITEMID=ITEMID";
							oSqlStruct.ParamFields = new ParamField[]{										
										new ParamField("ITEMID","ITEMID")};
							// The current values of a deleted row can't be read. RejectChanges on
							// this copy restores the row with its original values so the key can
							// be read for the delete, and the caller's own row is not affected.
							dr.RejectChanges();
							data.ExecuteNonQuery(dr,oSqlStruct);
							break;
						case DataRowState.Modified:
							oSqlStruct.SqlString=@"UPDATE I_ITEMYP SET ITEMNAME=ITEMNAME,SPEC=SPEC,DOSAGETYPE=DOSAGETYPE,UNIT=UNIT,UNITPRICE=UNITPRICE,SPELLNO=SPELLNO,ITEMTYPE=ITEMTYPE,FEETYPE=FEETYPE,GRADE=GRADE,PAYRATE=PAYRATE,PRE1=PRE1,PRE2=PRE2,PRE3=PRE3,PRE4=PRE4,PRE5=PRE5,OPID=OPID,TRANDT=TRANDT WHERE ITEMID=ITEMID";
							// The parameters follow the order of the names in the statement, with
							// the key last as in the WHERE clause. The key is never in the SET
							// list, so this path never changes it.
							oSqlStruct.ParamFields = new ParamField[]{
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
							data.ExecuteNonQuery(dr,oSqlStruct);
							break;
						// Unchanged and detached rows come here and produce no statement.
						default:
							break;
					
					}//end switch
				}//end foreach

			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);			
			}
		}

		/// <summary>
		/// Sends the delete for every row in the table regardless of its state, using the key
		/// column of each row.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct oSqlStruct = new SqlStruct();
				oSqlStruct.SqlString=@"DELETE I_ITEMYP WHERE ITEMID=ITEMID";
				oSqlStruct.ParamFields = new ParamField[]{										
										new ParamField("ITEMID","ITEMID")};

				foreach(DataRow dr in entityData.Tables["I_ITEMYP"].Rows)
				{
					data.ExecuteNonQuery(dr,oSqlStruct);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);			
			}
			
		}
		/// <summary>
		/// Passes the given value as the ITEMID parameter and fills the I_ITEMYP table of a new
		/// MIItemYPData. The object is returned even when no row comes back.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct oSqlStruct = new SqlStruct();
				string strSql="";

				MIItemYPData oEntityData = new MIItemYPData();
				strSql = @"SELECT I_ITEMYP.ITEMID,I_ITEMYP.ITEMNAME,I_ITEMYP.SPEC,I_ITEMYP.DOSAGETYPE,I_ITEMYP.UNIT,I_ITEMYP.UNITPRICE,I_ITEMYP.SPELLNO,I_ITEMYP.ITEMTYPE,I_ITEMYP.FEETYPE,I_ITEMYP.GRADE,I_ITEMYP.PAYRATE,I_ITEMYP.PRE1,I_ITEMYP.PRE2,I_ITEMYP.PRE3,I_ITEMYP.PRE4,I_ITEMYP.PRE5,I_ITEMYP.OPID,I_ITEMYP.TRANDT from I_ITEMYP WHERE ITEMID=ITEMID";

				QueryParameterCollection pc =new QueryParameterCollection(1);
				pc.Add("ITEMID",strKeyValue);


				data.ExecuteDataset(strSql,pc,oEntityData,"I_ITEMYP");
				return oEntityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
	
		}
		/// <summary>
		/// Only the first element of the list is used. An empty list makes the indexer throw
		/// ArgumentOutOfRangeException, which reaches the caller wrapped in a LogonException.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct oSqlStruct = new SqlStruct();
				string strSql="";

				MIItemYPData oEntityData = new MIItemYPData();
				strSql = @"SELECT I_ITEMYP.ITEMID,I_ITEMYP.ITEMNAME,I_ITEMYP.SPEC,I_ITEMYP.DOSAGETYPE,I_ITEMYP.UNIT,I_ITEMYP.UNITPRICE,I_ITEMYP.SPELLNO,I_ITEMYP.ITEMTYPE,I_ITEMYP.FEETYPE,I_ITEMYP.GRADE,I_ITEMYP.PAYRATE,I_ITEMYP.PRE1,I_ITEMYP.PRE2,I_ITEMYP.PRE3,I_ITEMYP.PRE4,I_ITEMYP.PRE5,I_ITEMYP.OPID,I_ITEMYP.TRANDT from I_ITEMYP WHERE ITEMID=ITEMID";

				QueryParameterCollection pc =new QueryParameterCollection(1);
				pc.Add("ITEMID",KeyValue[0]);


				data.ExecuteDataset(strSql,pc,oEntityData,"I_ITEMYP");
				return oEntityData;

			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
	
		}

		/// <summary>
		/// Returns every row of the table in a new MIItemYPData, ordered by ITEMID.
		/// </summary>
		public DataSet FindAll()
		{
			try
			{
				string strSql;
				MIItemYPData oEntityData = new MIItemYPData();
				strSql = @"SELECT I_ITEMYP.ITEMID,I_ITEMYP.ITEMNAME,I_ITEMYP.SPEC,I_ITEMYP.DOSAGETYPE,I_ITEMYP.UNIT,I_ITEMYP.UNITPRICE,I_ITEMYP.SPELLNO,I_ITEMYP.ITEMTYPE,I_ITEMYP.FEETYPE,I_ITEMYP.GRADE,I_ITEMYP.PAYRATE,I_ITEMYP.PRE1,I_ITEMYP.PRE2,I_ITEMYP.PRE3,I_ITEMYP.PRE4,I_ITEMYP.PRE5,I_ITEMYP.OPID,I_ITEMYP.TRANDT from I_ITEMYP ORDER BY ITEMID";
				data.ExecuteDataset(strSql,oEntityData,"I_ITEMYP");
				return oEntityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}

		}

        /// <summary>
        /// Returns the PAYRATE of the first row found for the item. When no row matches, the
        /// exception thrown inside the try is caught by this method's own handler and reaches the
        /// caller as a LogonException with the same message.
        /// </summary>
        public double GetPayRate(string ItemID)
        {
            try
            {
                string strSql;
                SqlStruct oSqlStruct = new SqlStruct();
                QueryParameterCollection pc;
                DataSet ds = new DataSet();

                strSql = @"SELECT I_ITEMYP.PAYRATE FROM I_ITEMYP WHERE ITEMID=@ITEMID";

                pc = new QueryParameterCollection(1);
                pc.Add("@ITEMID", ItemID);

                data.ExecuteDataset(strSql,pc, ds, "I_ITEMYP");

                if (ds.Tables[0].Rows.Count <1) throw new Exception("未检测到检治项目自负比例:" + ItemID);
                else
                {
                    return Convert.ToDouble (ds.Tables[0].Rows[0]["PAYRATE"].ToString());
                }

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		#endregion 增、删、改、查

	}
}
