/*
 * Reads and writes rows of the S_MEDORD_MAIN table through the IDataAccess instance held in the
 * data field, returning either typed MedordMainData sets or plain DataSets. The write methods walk
 * the rows of the set's S_MEDORD_MAIN table and run one parameterised statement per row, binding
 * each named parameter to the row column given in its ParamField; updateEntity chooses INSERT,
 * DELETE or UPDATE from each row's RowState. The read methods build SQL text, bind caller values
 * through a QueryParameterCollection and fill a new set. Many of them join S_MEDORD_DETAIL and
 * D_SUMMARY_INFO and total a UNITPRICE per entry as the sum of unit price times amount. The data
 * field is the only state the methods share, and it is assigned only by the IDataAccess
 * constructor, so an instance needs that constructor before any call. Most methods rewrap a
 * failure as LogonException carrying the original message and inner exception; a few throw a plain
 * Exception instead.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;

namespace  EntityDAO.His.Common
{
	/// <summary>
	/// data access object of table <c>S_MEDORD_MAIN</c>
	/// </summary>
	/// <remarks>Do not modify it</remarks>
	public class MedordMainDAO:IEntityDAO
	{
		#region construction
		/// <summary>
		/// Every statement in this class runs through this instance. Only the IDataAccess
		/// constructor assigns it; the parameterless constructor leaves it unassigned.
		/// </summary>
		private IDataAccess data;
		/// <summary>
		/// parameterless construction
		/// </summary>
		public MedordMainDAO()
		{
		}
		/// <summary>
		/// create a dao object by data access instance
		/// </summary>
		/// <param name="data">a dataaccess instance</param>
		public MedordMainDAO(IDataAccess data)
		{
			// The instance is stored as given, so every DAO built on the same IDataAccess sends
			// its statements through that same object.
			this.data=data;
		}
		#endregion
		#region basic operations
		/// <summary>
		/// insert all rows of <c>DataSet</c> to table <c>S_MEDORD_MAIN</c>
		/// </summary>
		/// <param name="entityData">the data set that contains the data</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// One SqlStruct serves all rows: the SQL text and parameter map stay fixed, and
				// only the DataRow passed with them changes on each call.
				SqlStruct sqlStruct=new SqlStruct();
				// Lists all 17 columns of the table. A column added here needs a matching
				// @parameter in the VALUES list and a ParamField in the array below, or the
				// statement and its bindings fall out of step.
				sqlStruct.SqlString = "INSERT INTO S_MEDORD_MAIN (MEDORDID,SPELLNO,CUSTOMNO,STROKENO,TYPE,CHECKITEMID,LISITEMID,MEDORDTYPE,MEDORDNAME,EXCLUDETYPE,UNIT,INSPECTTYPE,INSPECTCATEGORY,SUBCATEGORY,REMARK,EXEMPLAR,STOPFLAG) values (@MEDORDID,@SPELLNO,@CUSTOMNO,@STROKENO,@TYPE,@CHECKITEMID,@LISITEMID,@MEDORDTYPE,@MEDORDNAME,@EXCLUDETYPE,@UNIT,@INSPECTTYPE,@INSPECTCATEGORY,@SUBCATEGORY,@REMARK,@EXEMPLAR,@STOPFLAG)";
				// Each ParamField pairs a SQL parameter name with the DataRow column it is filled
				// from. In this class the two names always match apart from the leading @.
				sqlStruct.ParamFields = new ParamField[]{
						new ParamField("@MEDORDID","MEDORDID"),
						new ParamField("@SPELLNO","SPELLNO"),
						new ParamField("@CUSTOMNO","CUSTOMNO"),
						new ParamField("@STROKENO","STROKENO"),
						new ParamField("@TYPE","TYPE"),
						new ParamField("@CHECKITEMID","CHECKITEMID"),
						new ParamField("@LISITEMID","LISITEMID"),
						new ParamField("@MEDORDTYPE","MEDORDTYPE"),
						new ParamField("@MEDORDNAME","MEDORDNAME"),
						new ParamField("@EXCLUDETYPE","EXCLUDETYPE"),
						new ParamField("@UNIT","UNIT"),
						new ParamField("@INSPECTTYPE","INSPECTTYPE"),
                        new ParamField("@INSPECTCATEGORY","INSPECTCATEGORY"),
                        new ParamField("@SUBCATEGORY","SUBCATEGORY"),
                        new ParamField("@REMARK","REMARK"),
                        new ParamField("@EXEMPLAR","EXEMPLAR"),
						new ParamField("@STOPFLAG","STOPFLAG")
					};
				// The table is looked up by name. DataSet.Tables returns null for an unknown name,
				// so a set without an S_MEDORD_MAIN table fails here, and that failure is wrapped
				// like any other. Rows are sent in table order whatever their RowState.
				foreach(DataRow dataRow in entityData.Tables["S_MEDORD_MAIN"].Rows)
				{
					// Each row is its own call. If one row throws, the loop stops there and later
					// rows are not sent.
					data.ExecuteNonQuery(dataRow,sqlStruct);
				}
			}
			catch (Exception exception)
			{
				// The message and the original exception are kept as the inner exception, so
				// callers see one exception type for any failure in this method.
				throw new LogonException(exception.Message, exception);
			}
		}
		/// <summary>
		/// update with all rows of a <c>DataSet</c> to table <c>S_MEDORD_MAIN</c>
		/// </summary>
		/// <param name="entityData">the data set which data is to be updated</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				// GetChanges returns a separate set holding only the Added, Deleted and Modified
				// rows. The calls below act on that copy and leave entityData's own row states as
				// they were.
				DataSet changes = entityData.GetChanges();
				// GetChanges returns null when nothing has changed, so the method ends without
				// calling the database at all.
				if (changes == null) return;
				// Unchanged rows do not appear in the change set, so each row reached here has one
				// of the three states handled by the switch.
				foreach(DataRow dataRow in changes.Tables["S_MEDORD_MAIN"].Rows)
				{
					// Each case reassigns both SqlString and ParamFields before it executes. This
					// keeps the statement from the previous row out of the current one when states
					// alternate, for example an Added row followed by a Deleted one.
					switch (dataRow.RowState)
					{
						case DataRowState.Added:
							// This is the same INSERT as insertEntity, so a column change has to
							// be made in both places.
							sqlStruct.SqlString = "INSERT INTO S_MEDORD_MAIN (MEDORDID,SPELLNO,CUSTOMNO,STROKENO,TYPE,CHECKITEMID,LISITEMID,MEDORDTYPE,MEDORDNAME,EXCLUDETYPE,UNIT,INSPECTTYPE,INSPECTCATEGORY,SUBCATEGORY,REMARK,EXEMPLAR,STOPFLAG) values (@MEDORDID,@SPELLNO,@CUSTOMNO,@STROKENO,@TYPE,@CHECKITEMID,@LISITEMID,@MEDORDTYPE,@MEDORDNAME,@EXCLUDETYPE,@UNIT,@INSPECTTYPE,@INSPECTCATEGORY,@SUBCATEGORY,@REMARK,@EXEMPLAR,@STOPFLAG)";
							sqlStruct.ParamFields = new ParamField[]{
													new ParamField("@MEDORDID","MEDORDID"),
													new ParamField("@SPELLNO","SPELLNO"),
													new ParamField("@CUSTOMNO","CUSTOMNO"),
													new ParamField("@STROKENO","STROKENO"),
													new ParamField("@TYPE","TYPE"),
													new ParamField("@CHECKITEMID","CHECKITEMID"),
													new ParamField("@LISITEMID","LISITEMID"),
													new ParamField("@MEDORDTYPE","MEDORDTYPE"),
													new ParamField("@MEDORDNAME","MEDORDNAME"),
													new ParamField("@EXCLUDETYPE","EXCLUDETYPE"),
													new ParamField("@UNIT","UNIT"),
													new ParamField("@INSPECTTYPE","INSPECTTYPE"),
													new ParamField("@INSPECTCATEGORY","INSPECTCATEGORY"),
													new ParamField("@SUBCATEGORY","SUBCATEGORY"),
                                                    new ParamField("@REMARK", "REMARK"),
                                                    new ParamField("@EXEMPLAR", "EXEMPLAR"),
													new ParamField("@STOPFLAG", "STOPFLAG")
											};
							data.ExecuteNonQuery(dataRow,sqlStruct);
							break;
						case DataRowState.Deleted:
							// A deleted row is removed by key alone, so only MEDORDID has to be
							// bound.
							sqlStruct.SqlString = "DELETE from S_MEDORD_MAIN WHERE MEDORDID=@MEDORDID";
							sqlStruct.ParamFields = new ParamField[]{
													new ParamField("@MEDORDID","MEDORDID")
											};
							// A row in the Deleted state has no current values, and reading them
							// throws DeletedRowInaccessibleException. RejectChanges brings back
							// the original values on this copied row, so MEDORDID can be read for
							// the WHERE clause.
							dataRow.RejectChanges ();
							data.ExecuteNonQuery(dataRow,sqlStruct);
							break;
						case DataRowState.Modified:
							// Sets every column except MEDORDID, which only selects the row. That
							// is why @MEDORDID comes last in the parameter list below, after the
							// 16 SET bindings.
							sqlStruct.SqlString = "UPDATE S_MEDORD_MAIN SET SPELLNO=@SPELLNO,CUSTOMNO=@CUSTOMNO,STROKENO=@STROKENO,TYPE=@TYPE,CHECKITEMID=@CHECKITEMID,LISITEMID=@LISITEMID,MEDORDTYPE=@MEDORDTYPE,MEDORDNAME=@MEDORDNAME,EXCLUDETYPE=@EXCLUDETYPE,UNIT=@UNIT,INSPECTTYPE=@INSPECTTYPE,INSPECTCATEGORY=@INSPECTCATEGORY,SUBCATEGORY=@SUBCATEGORY,REMARK=@REMARK,EXEMPLAR=@EXEMPLAR,STOPFLAG=@STOPFLAG WHERE MEDORDID=@MEDORDID";
							sqlStruct.ParamFields = new ParamField[]{
													new ParamField("@SPELLNO","SPELLNO"),
													new ParamField("@CUSTOMNO","CUSTOMNO"),
													new ParamField("@STROKENO","STROKENO"),
													new ParamField("@TYPE","TYPE"),
													new ParamField("@CHECKITEMID","CHECKITEMID"),
													new ParamField("@LISITEMID","LISITEMID"),
													new ParamField("@MEDORDTYPE","MEDORDTYPE"),
													new ParamField("@MEDORDNAME","MEDORDNAME"),
													new ParamField("@EXCLUDETYPE","EXCLUDETYPE"),
													new ParamField("@UNIT","UNIT"),
													new ParamField("@INSPECTTYPE","INSPECTTYPE"),
													new ParamField("@INSPECTCATEGORY","INSPECTCATEGORY"),
													new ParamField("@SUBCATEGORY","SUBCATEGORY"),
                                                    new ParamField("@REMARK","REMARK"),
                                                    new ParamField("@EXEMPLAR", "EXEMPLAR"),
													new ParamField("@STOPFLAG", "STOPFLAG"),
													new ParamField("@MEDORDID","MEDORDID")
											};
							data.ExecuteNonQuery(dataRow,sqlStruct);
							break;
					} // end switch
				} // end of foreach
			} // end of try
			catch(Exception exception)
			{
				// Any failure inside the loop ends the method here. Rows handled before it have
				// already been sent to data.
				throw new LogonException(exception.Message, exception);
			}
		} // end of updateEntity
		/// <summary>
		/// delete all row in table <c>S_MEDORD_MAIN</c>
		/// </summary>
		/// <param name="entityData">the data set which data is to be deleted</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				// Rows are deleted by key only, so the other columns of the row do not matter.
				sqlStruct.SqlString = "DELETE from S_MEDORD_MAIN WHERE MEDORDID=@MEDORDID";
				sqlStruct.ParamFields = new ParamField[]{
						new ParamField("@MEDORDID","MEDORDID")
					};
				// Every row in the table is deleted, whatever its RowState. If two rows hold the
				// same MEDORDID, the second DELETE matches nothing.
				foreach(DataRow dataRow in entityData.Tables["S_MEDORD_MAIN"].Rows)
				{
					data.ExecuteNonQuery(dataRow,sqlStruct);
				} // end of foreach
			} // end of try
			catch(Exception exception)
			{
				// This wraps the failure the same way the insert and update methods do.
				throw new LogonException(exception.Message, exception);
			}
		} // end of deleteEntity
		/// <summary>
		/// find a table for primary key
		/// </summary>
		/// <param name="strKeyValue">primary key value</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlStruct=new SqlStruct();
				string sql="";
				// Selects 16 columns from the single table. Some are qualified with the table name
				// and some are not, which makes no difference because only one table is read.
				sql="SELECT "+
					"S_MEDORD_MAIN.MEDORDID,"+
					"S_MEDORD_MAIN.SPELLNO,"+
					"S_MEDORD_MAIN.CUSTOMNO,"+
					"S_MEDORD_MAIN.STROKENO,"+
					"S_MEDORD_MAIN.TYPE,"+
					"S_MEDORD_MAIN.CHECKITEMID,"+
					"S_MEDORD_MAIN.LISITEMID,"+
					"S_MEDORD_MAIN.MEDORDTYPE,"+
					"S_MEDORD_MAIN.MEDORDNAME,"+
					"S_MEDORD_MAIN.EXCLUDETYPE,"+
					"S_MEDORD_MAIN.UNIT,"+
					"INSPECTTYPE,"+
                    "INSPECTCATEGORY,"+
                    "SUBCATEGORY,"+
                    "REMARK,"+
                    "EXEMPLAR"+
                    " from S_MEDORD_MAIN" +
					" WHERE MEDORDID=@MEDORDID";
                // The capacity of 1 matches the single @MEDORDID parameter.
                QueryParameterCollection pc = new QueryParameterCollection(1);
                // The key is passed as an object, so its type is left to the data layer when the
                // value is bound.
                pc.Add("@MEDORDID", strKeyValue);
				MedordMainData medordMainData=new MedordMainData();
                // Fills the S_MEDORD_MAIN table of a new typed MedordMainData. A key with no match
                // gives that table zero rows rather than an error.
                data.ExecuteDataset(sql, pc, medordMainData, "S_MEDORD_MAIN");
				return medordMainData;
			}
			catch(Exception exception)
			{
				throw new LogonException(exception.Message, exception);
			}
		}

        /// <summary>
        /// A call with a string argument binds to the string overload further down. This overload
        /// is reached with an ArrayList.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sql = "";
                sql = "SELECT " +
                    "S_MEDORD_MAIN.MEDORDID," +
                    "S_MEDORD_MAIN.SPELLNO," +
                    "S_MEDORD_MAIN.CUSTOMNO," +
                    "S_MEDORD_MAIN.STROKENO," +
                    "S_MEDORD_MAIN.TYPE," +
                    "S_MEDORD_MAIN.CHECKITEMID," +
                    "S_MEDORD_MAIN.LISITEMID," +
                    "S_MEDORD_MAIN.MEDORDTYPE," +
                    "S_MEDORD_MAIN.MEDORDNAME," +
                    "S_MEDORD_MAIN.EXCLUDETYPE," +
                    "S_MEDORD_MAIN.UNIT," +
                    "INSPECTTYPE," +
                    "INSPECTCATEGORY," +
                    "SUBCATEGORY," +
                    "REMARK," +
                    "EXEMPLAR" +
                    " from S_MEDORD_MAIN" +
                    " WHERE MEDORDID=@MEDORDID";
                QueryParameterCollection pc = new QueryParameterCollection(1);
                // Only the first element is used. An empty list makes ArrayList throw
                // ArgumentOutOfRangeException, and the catch below wraps it.
                pc.Add("@MEDORDID", KeyValue[0]);
                MedordMainData medordMainData = new MedordMainData();
                data.ExecuteDataset(sql, pc, medordMainData, "S_MEDORD_MAIN");
                return medordMainData;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public DataSet FindByInspectCategory(string insCat,string filters)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sql = "";
                QueryParameterCollection pc;
                DataSet ds = new DataSet();
                // A null or empty filter takes the branch with no name or code condition, so only
                // the category limits the result.
                if (string.IsNullOrEmpty(filters))
                {
                    // Each result row is one entry. UNITPRICE adds unit price times amount over
                    // its detail rows; for example, details with price 10 and amount 2, and price
                    // 5 and amount 1, give 25. Inner joins drop entries with no detail row or with
                    // an item missing from D_SUMMARY_INFO. The TYPE<>'住院' test also drops rows
                    // whose TYPE is NULL, because a comparison with NULL is not true.
                    sql = @"SELECT S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,sum(D_SUMMARY_INFO.unitprice*S_MEDORD_DETAIL.amount) as UNITPRICE,S_MEDORD_MAIN.UNIT,SUBCATEGORY,S_MEDORD_MAIN.REMARK from 
                        S_MEDORD_MAIN,S_MEDORD_DETAIL,D_SUMMARY_INFO WHERE S_MEDORD_MAIN.MEDORDID = S_MEDORD_DETAIL.MEDORDID and S_MEDORD_DETAIL.ITEMID 
                        = D_SUMMARY_INFO.ITEMID and S_MEDORD_MAIN.type<>'住院' and SUBCATEGORY=@SUBCATEGORY group by S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,SUBCATEGORY,S_MEDORD_MAIN.REMARK,S_MEDORD_MAIN.UNIT";
                    pc = new QueryParameterCollection(1);
                    pc.Add("@SUBCATEGORY", insCat);
                    data.ExecuteDataset(sql, pc, ds, "S_MEDORD_MAIN");
                }
                else
                {
                    // The same query with a search condition added. The name is compared as
                    // stored, while SpellNo, CustomNo and StrokeNo are lowercased in SQL before
                    // LIKE is applied.
                    sql = @"SELECT S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,sum(D_SUMMARY_INFO.unitprice*S_MEDORD_DETAIL.amount) as UNITPRICE,S_MEDORD_MAIN.UNIT,SUBCATEGORY,S_MEDORD_MAIN.REMARK from 
                        S_MEDORD_MAIN,S_MEDORD_DETAIL,D_SUMMARY_INFO WHERE S_MEDORD_MAIN.MEDORDID = S_MEDORD_DETAIL.MEDORDID and S_MEDORD_DETAIL.ITEMID 
                        = D_SUMMARY_INFO.ITEMID and S_MEDORD_MAIN.type<>'住院' and SUBCATEGORY=@SUBCATEGORY and (S_MEDORD_MAIN.MEDORDNAME like @filters or lower(S_MEDORD_MAIN.SpellNo) like @filters  or lower(S_MEDORD_MAIN.CustomNo) like @filters or lower(S_MEDORD_MAIN.StrokeNo) like @filters) group by S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,SUBCATEGORY,S_MEDORD_MAIN.REMARK,S_MEDORD_MAIN.UNIT";
                    pc = new QueryParameterCollection(1);
                    pc.Add("@SUBCATEGORY", insCat);
                    // The filter is lowercased to match the lower() columns. No wildcard is added,
                    // so the caller has to include '%' to match part of a value; "abc" alone
                    // matches only an exact "abc".
                    pc.Add("@filters", filters.ToLower());
                    data.ExecuteDataset(sql, pc, ds, "S_MEDORD_MAIN");
                }
                // The result is a plain DataSet whose single table is named S_MEDORD_MAIN. Callers
                // read columns by the aliases in the SELECT.
                return ds;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public DataSet FindByInspectCategory(string insCat, string filters,int stopflag)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sql = "";
                QueryParameterCollection pc;
                DataSet ds = new DataSet();
                if (string.IsNullOrEmpty(filters))
                {
                    // This version also requires STOPFLAG=0 and the INSPECTTYPE literal '检查', so
                    // entries that are stopped or have another inspect type are left out of both
                    // branches.
                    sql = @"SELECT S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,sum(D_SUMMARY_INFO.unitprice*S_MEDORD_DETAIL.amount) as UNITPRICE,S_MEDORD_MAIN.UNIT,SUBCATEGORY,S_MEDORD_MAIN.REMARK 
                            from S_MEDORD_MAIN,S_MEDORD_DETAIL,D_SUMMARY_INFO WHERE S_MEDORD_MAIN.MEDORDID = S_MEDORD_DETAIL.MEDORDID and S_MEDORD_DETAIL.ITEMID 
                        = D_SUMMARY_INFO.ITEMID and S_MEDORD_MAIN.type<>'住院' and S_MEDORD_MAIN.STOPFLAG=0 and SUBCATEGORY=@SUBCATEGORY AND   S_MEDORD_MAIN.INSPECTTYPE='检查' 
                      group by S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,SUBCATEGORY,S_MEDORD_MAIN.REMARK,S_MEDORD_MAIN.UNIT ";
                    pc = new QueryParameterCollection(1);
                    pc.Add("@SUBCATEGORY", insCat);
                    data.ExecuteDataset(sql, pc, ds, "S_MEDORD_MAIN");
                }
                else
                {
                    sql = @"SELECT S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,sum(D_SUMMARY_INFO.unitprice*S_MEDORD_DETAIL.amount) as UNITPRICE,S_MEDORD_MAIN.UNIT,SUBCATEGORY,S_MEDORD_MAIN.REMARK from 
                        S_MEDORD_MAIN,S_MEDORD_DETAIL,D_SUMMARY_INFO WHERE S_MEDORD_MAIN.MEDORDID = S_MEDORD_DETAIL.MEDORDID and S_MEDORD_DETAIL.ITEMID 
                        = D_SUMMARY_INFO.ITEMID and S_MEDORD_MAIN.type<>'住院' and S_MEDORD_MAIN.STOPFLAG=0  and SUBCATEGORY=@SUBCATEGORY 
                      and  S_MEDORD_MAIN.INSPECTTYPE='检查'                
                    and (S_MEDORD_MAIN.MEDORDNAME like @filters or lower(S_MEDORD_MAIN.SpellNo) like @filters  or lower(S_MEDORD_MAIN.CustomNo) like @filters or lower(S_MEDORD_MAIN.StrokeNo) like @filters) group by S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,SUBCATEGORY,S_MEDORD_MAIN.REMARK,S_MEDORD_MAIN.UNIT";
                    pc = new QueryParameterCollection(1);
                    pc.Add("@SUBCATEGORY", insCat);
                    // As in the overload above, the filter is lowercased and bound without
                    // wildcards.
                    pc.Add("@filters",filters.ToLower());
                    data.ExecuteDataset(sql, pc, ds, "S_MEDORD_MAIN");
                }
                return ds;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public DataSet getByInspectType(string insType,string strFilter)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sql = "";
                QueryParameterCollection pc;
                DataSet ds = new DataSet();
                // The inner join to S_MEDORD_OFFICE leaves out entries that have no office row.
                // The filter is compared with MEDORDNAME as stored and with STROKENO, SPELLNO and
                // CUSTOMNO after UPPER().
                sql = @"SELECT S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,S_MEDORD_MAIN.SPELLNO,sum(D_SUMMARY_INFO.unitprice*S_MEDORD_DETAIL.amount) as UNITPRICE,S_MEDORD_MAIN.UNIT,S_MEDORD_MAIN.REMARK from 
                        S_MEDORD_MAIN,S_MEDORD_DETAIL,D_SUMMARY_INFO,S_MEDORD_OFFICE WHERE S_MEDORD_MAIN.MEDORDID = S_MEDORD_DETAIL.MEDORDID and S_MEDORD_DETAIL.ITEMID 
                        = D_SUMMARY_INFO.ITEMID and S_MEDORD_MAIN.MEDORDID=S_MEDORD_OFFICE.MEDORDID and INSPECTTYPE=@INSPECTTYPE and (S_MEDORD_MAIN.MEDORDNAME like @Filter or UPPER(S_MEDORD_MAIN.STROKENO) like @Filter or  UPPER(S_MEDORD_MAIN.SPELLNO) like @Filter or UPPER(S_MEDORD_MAIN.CUSTOMNO) like @Filter) group by S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,S_MEDORD_MAIN.SPELLNO,S_MEDORD_MAIN.REMARK,S_MEDORD_MAIN.UNIT";
                pc = new QueryParameterCollection(2);
                pc.Add("@INSPECTTYPE", insType);
                // The filter is uppercased to match the UPPER() columns. A null strFilter throws
                // on ToUpper, and the catch wraps that exception.
                pc.Add("@Filter", strFilter.ToUpper());
                data.ExecuteDataset(sql, pc, ds, "S_MEDORD_MAIN");
                return ds;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public DataSet FindByInspectType(string insType,string ExecOfficeid, string strFilter)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sql = "";
                QueryParameterCollection pc;
                DataSet ds = new DataSet();
                // The value "-1" selects entries from all linked offices whose OFFICETYPE is '检验'.
                // Any other value limits the result to that one execute office and drops the
                // OFFICETYPE test.
                if (ExecOfficeid == "-1")
                {
                    // Grouping includes the execute office, so an entry linked to two offices
                    // gives two rows, each with its own office name. Rows are ordered by office
                    // name, then by SPELLNO.
                    sql = @"SELECT S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,S_MEDORD_MAIN.SPELLNO,sum(D_SUMMARY_INFO.unitprice*S_MEDORD_DETAIL.amount) as UNITPRICE,S_MEDORD_MAIN.REMARK,S_MEDORD_MAIN.EXEMPLAR,S_MEDORD_OFFICE.EXECOFFICEID,o.office from 
                        S_MEDORD_MAIN,S_MEDORD_DETAIL,D_SUMMARY_INFO,S_MEDORD_OFFICE,T_office o WHERE S_MEDORD_MAIN.MEDORDID = S_MEDORD_DETAIL.MEDORDID and S_MEDORD_DETAIL.ITEMID 
                        = D_SUMMARY_INFO.ITEMID and S_MEDORD_MAIN.MEDORDID=S_MEDORD_OFFICE.MEDORDID and  o.OFFICEID=S_MEDORD_OFFICE.EXECOFFICEID
                        and o.OFFICETYPE='检验' and S_MEDORD_MAIN.type<>'住院' and INSPECTTYPE=@INSPECTTYPE and (UPPER(S_MEDORD_MAIN.SPELLNO) like @Filter or UPPER(S_MEDORD_MAIN.CUSTOMNO) like @Filter) 
                        group by o.office,S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,S_MEDORD_MAIN.SPELLNO,S_MEDORD_MAIN.REMARK,S_MEDORD_MAIN.EXEMPLAR,S_MEDORD_OFFICE.EXECOFFICEID 
                        order by o.office,S_MEDORD_MAIN.SPELLNO ";
                    pc = new QueryParameterCollection(2);
                    pc.Add("@INSPECTTYPE", insType);
                    pc.Add("@Filter", strFilter.ToUpper());
                    pc.Add("@Filter", strFilter.ToUpper());
                }
                else
                {
                    sql = @"SELECT S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,S_MEDORD_MAIN.SPELLNO,sum(D_SUMMARY_INFO.unitprice*S_MEDORD_DETAIL.amount) as UNITPRICE,S_MEDORD_MAIN.REMARK,S_MEDORD_MAIN.EXEMPLAR,S_MEDORD_OFFICE.EXECOFFICEID,o.office from 
                        S_MEDORD_MAIN,S_MEDORD_DETAIL,D_SUMMARY_INFO,S_MEDORD_OFFICE,T_office o WHERE S_MEDORD_MAIN.MEDORDID = S_MEDORD_DETAIL.MEDORDID and S_MEDORD_DETAIL.ITEMID 
                        = D_SUMMARY_INFO.ITEMID and S_MEDORD_MAIN.MEDORDID=S_MEDORD_OFFICE.MEDORDID and  o.OFFICEID=S_MEDORD_OFFICE.EXECOFFICEID and S_MEDORD_MAIN.type<>'住院' and INSPECTTYPE=@INSPECTTYPE and S_MEDORD_OFFICE.EXECOFFICEID = @EXECOFFICEID and (UPPER(S_MEDORD_MAIN.SPELLNO) like @Filter or UPPER(S_MEDORD_MAIN.CUSTOMNO) like @Filter) 
                        group by o.office,S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,
                        S_MEDORD_MAIN.SPELLNO,S_MEDORD_MAIN.REMARK,S_MEDORD_MAIN.EXEMPLAR,S_MEDORD_OFFICE.EXECOFFICEID order by  o.office,S_MEDORD_MAIN.SPELLNO ";
                    pc = new QueryParameterCollection(2);
                    pc.Add("@INSPECTTYPE", insType);
                    pc.Add("@EXECOFFICEID", ExecOfficeid);
                    pc.Add("@Filter", strFilter.ToUpper());
                    pc.Add("@Filter", strFilter.ToUpper());
                }
                pc = new QueryParameterCollection(2);
                pc.Add("@INSPECTTYPE", insType);
                pc.Add("@EXECOFFICEID", ExecOfficeid);
                pc.Add("@Filter", strFilter.ToUpper());
                // The filled table is named S_MEDORD_MAIN in a new plain DataSet.
                data.ExecuteDataset(sql, pc, ds, "S_MEDORD_MAIN");
                return ds;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public DataSet FindByInspectType(string insType, string ExecOfficeid, string strFilter, int stopflag)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sql = "";
                QueryParameterCollection pc;
                DataSet ds = new DataSet();
                // As in the three-argument overload, "-1" means every office of OFFICETYPE '检验';
                // any other value names one execute office.
                if (ExecOfficeid == "-1")
                {
                    // Besides STOPFLAG=0, this version matches the uppercased filter against four
                    // columns: SPELLNO, CUSTOMNO, STROKENO and MEDORDNAME.
                    sql = @"SELECT S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,S_MEDORD_MAIN.SPELLNO,sum(D_SUMMARY_INFO.unitprice*S_MEDORD_DETAIL.amount) as UNITPRICE,S_MEDORD_MAIN.REMARK,S_MEDORD_MAIN.EXEMPLAR,S_MEDORD_OFFICE.EXECOFFICEID,o.office from 
                        S_MEDORD_MAIN,S_MEDORD_DETAIL,D_SUMMARY_INFO,S_MEDORD_OFFICE,T_office o WHERE S_MEDORD_MAIN.MEDORDID = S_MEDORD_DETAIL.MEDORDID and S_MEDORD_DETAIL.ITEMID 
                        = D_SUMMARY_INFO.ITEMID and S_MEDORD_MAIN.MEDORDID=S_MEDORD_OFFICE.MEDORDID and  o.OFFICEID=S_MEDORD_OFFICE.EXECOFFICEID
                        and o.OFFICETYPE='检验' and S_MEDORD_MAIN.type<>'住院' and S_MEDORD_MAIN.STOPFLAG=0  and INSPECTTYPE=@INSPECTTYPE and (UPPER(S_MEDORD_MAIN.SPELLNO) like @Filter or UPPER(S_MEDORD_MAIN.CUSTOMNO) like @Filter or UPPER(S_MEDORD_MAIN.STROKENO) like @Filter  or UPPER(S_MEDORD_MAIN.MEDORDNAME) like @Filter) 
                        group by o.office,S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,S_MEDORD_MAIN.SPELLNO,S_MEDORD_MAIN.REMARK,S_MEDORD_MAIN.EXEMPLAR,S_MEDORD_OFFICE.EXECOFFICEID 
                        order by o.office,S_MEDORD_MAIN.SPELLNO ";
                    // Only two parameters are needed here because the "-1" branch has no
                    // @EXECOFFICEID condition.
                    pc = new QueryParameterCollection(2);
                    pc.Add("@INSPECTTYPE", insType);
                    pc.Add("@Filter",strFilter.ToUpper());
                }
                else
                {
                    sql = @"SELECT S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,S_MEDORD_MAIN.SPELLNO,sum(D_SUMMARY_INFO.unitprice*S_MEDORD_DETAIL.amount) as UNITPRICE,S_MEDORD_MAIN.REMARK,S_MEDORD_MAIN.EXEMPLAR,S_MEDORD_OFFICE.EXECOFFICEID,o.office from 
                        S_MEDORD_MAIN,S_MEDORD_DETAIL,D_SUMMARY_INFO,S_MEDORD_OFFICE,T_office o WHERE S_MEDORD_MAIN.MEDORDID = S_MEDORD_DETAIL.MEDORDID and S_MEDORD_DETAIL.ITEMID 
                        = D_SUMMARY_INFO.ITEMID and S_MEDORD_MAIN.MEDORDID=S_MEDORD_OFFICE.MEDORDID and  o.OFFICEID=S_MEDORD_OFFICE.EXECOFFICEID and S_MEDORD_MAIN.type<>'住院' and S_MEDORD_MAIN.STOPFLAG=0  and INSPECTTYPE=@INSPECTTYPE and S_MEDORD_OFFICE.EXECOFFICEID = @EXECOFFICEID and 
                        (UPPER(S_MEDORD_MAIN.SPELLNO) like @Filter or UPPER(S_MEDORD_MAIN.CUSTOMNO) like @Filter  
                or UPPER(S_MEDORD_MAIN.STROKENO) like @Filter  or UPPER(S_MEDORD_MAIN.MEDORDNAME) like @Filter ) 
                        group by o.office,S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,
                        S_MEDORD_MAIN.SPELLNO,S_MEDORD_MAIN.REMARK,S_MEDORD_MAIN.EXEMPLAR,S_MEDORD_OFFICE.EXECOFFICEID order by  o.office,S_MEDORD_MAIN.SPELLNO ";
                    // The office id is bound as the caller's string, without trimming, so " 5" and
                    // "5" are different values.
                    pc = new QueryParameterCollection(3);
                    pc.Add("@INSPECTTYPE", insType);
                    pc.Add("@EXECOFFICEID", ExecOfficeid);
                    pc.Add("@Filter", strFilter.ToUpper());
                }
                // A single call runs whichever SQL text and parameter set the branch built.
                data.ExecuteDataset(sql, pc, ds, "S_MEDORD_MAIN");
                return ds;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public string FindExcludetypeByMedOrdID(string medOrdID)
        {
            try
            {
                string sql = "";
                string spell = "";
                // Only entries with STOPFLAG=0 are read, so a stopped entry gives the same result
                // as a missing one.
                sql = "SELECT EXCLUDETYPE from S_MEDORD_MAIN WHERE MEDORDID=@MEDORDID and S_MEDORD_MAIN.STOPFLAG=0";
                QueryParameterCollection pc = new QueryParameterCollection(1);
                pc.Add("@MEDORDID", medOrdID);
                // The scalar query runs once to check for null. If that result is not null, it
                // runs again and the string form of the second result is returned.
                if (data.ExecuteScalar(sql, pc) != null)
                {
                    spell = data.ExecuteScalar(sql, pc).ToString();
                }
                // With no matching row, the value set at the start of the method is returned.
                // DBNull.ToString also gives an empty string, so a NULL EXCLUDETYPE cannot be told
                // apart from a missing row.
                return spell;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查询所有的”护理项目“，并合并了重复的记录
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataSet FindAllNurseItem(string condition)
        {
            try
            {
                string sql = "";
                DataSet ds = new DataSet();

                // Only the empty string takes the unfiltered branch. A null condition goes to the
                // else branch, where ToUpper throws, and the catch wraps that exception.
                if (condition == "")
                {
                    // MEDORDID is returned twice, as ITEMID and as CODENO, with MEDORDNAME as
                    // CHARGEITEM. D_SUMMARY_INFO.STOPFLAG=0 keeps stopped charge items out of both
                    // the join and the sum, so an entry whose items are all stopped drops out.
                    sql = "SELECT S_MEDORD_MAIN.MEDORDNAME as CHARGEITEM ,S_MEDORD_MAIN.MEDORDID as ITEMID,S_MEDORD_MAIN.MEDORDID as CODENO,S_MEDORD_MAIN.SPELLNO, S_MEDORD_MAIN.CUSTOMNO,S_MEDORD_MAIN.STROKENO, S_MEDORD_MAIN.UNIT,INSPECTTYPE,INSPECTCATEGORY,SUBCATEGORY, S_MEDORD_MAIN.EXCLUDETYPE,sum(D_SUMMARY_INFO.unitprice*S_MEDORD_DETAIL.amount) as UNITPRICE FROM S_MEDORD_MAIN,S_MEDORD_DETAIL,D_SUMMARY_INFO where S_MEDORD_MAIN.MEDORDID = S_MEDORD_DETAIL.MEDORDID and  S_MEDORD_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID and S_MEDORD_MAIN.MEDORDTYPE = '护理项目' and D_SUMMARY_INFO.STOPFLAG=0 AND S_MEDORD_MAIN.TYPE<>'门诊' and S_MEDORD_MAIN.STOPFLAG=0  group by S_MEDORD_MAIN.MEDORDNAME,S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.SPELLNO,S_MEDORD_MAIN.CUSTOMNO,S_MEDORD_MAIN.STROKENO,S_MEDORD_MAIN.UNIT,INSPECTTYPE,S_MEDORD_MAIN.EXCLUDETYPE,INSPECTCATEGORY,SUBCATEGORY";
                    // The result table is named S_CHARGE_UNITE, not S_MEDORD_MAIN, so callers have
                    // to look it up under that name.
                    data.ExecuteDataset(sql, ds, "S_CHARGE_UNITE");
                }
                else
                {
                    sql = "SELECT S_MEDORD_MAIN.MEDORDNAME as CHARGEITEM ,S_MEDORD_MAIN.MEDORDID as ITEMID,S_MEDORD_MAIN.MEDORDID as CODENO,S_MEDORD_MAIN.SPELLNO, S_MEDORD_MAIN.CUSTOMNO,S_MEDORD_MAIN.STROKENO, S_MEDORD_MAIN.UNIT,INSPECTTYPE,INSPECTCATEGORY,SUBCATEGORY, S_MEDORD_MAIN.EXCLUDETYPE, sum(D_SUMMARY_INFO.unitprice*S_MEDORD_DETAIL.amount) as UNITPRICE FROM S_MEDORD_MAIN,S_MEDORD_DETAIL,D_SUMMARY_INFO where S_MEDORD_MAIN.MEDORDID = S_MEDORD_DETAIL.MEDORDID and  S_MEDORD_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID and S_MEDORD_MAIN.MEDORDTYPE = '护理项目'  and D_SUMMARY_INFO.STOPFLAG=0 AND S_MEDORD_MAIN.TYPE<>'门诊' and S_MEDORD_MAIN.STOPFLAG=0 and ( S_MEDORD_MAIN.MEDORDNAME LIKE :CON1 OR S_MEDORD_MAIN.MEDORDNAME LIKE :CON2  OR S_MEDORD_MAIN.SPELLNO LIKE :CON1 OR S_MEDORD_MAIN.SPELLNO LIKE :CON2  OR S_MEDORD_MAIN.CUSTOMNO LIKE :CON1 OR S_MEDORD_MAIN.CUSTOMNO LIKE :CON2  OR S_MEDORD_MAIN.MEDORDID LIKE :CON1 OR S_MEDORD_MAIN.MEDORDID LIKE :CON2 ) group by S_MEDORD_MAIN.MEDORDNAME,S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.SPELLNO,S_MEDORD_MAIN.CUSTOMNO,S_MEDORD_MAIN.STROKENO,S_MEDORD_MAIN.UNIT,INSPECTTYPE,S_MEDORD_MAIN.EXCLUDETYPE,INSPECTCATEGORY,SUBCATEGORY";
                    QueryParameterCollection par = new QueryParameterCollection(2);
                    // Binding both an upper-case and a lower-case copy gives a case-insensitive
                    // prefix match without calling a SQL function on the columns. For example,
                    // "Ab" becomes "AB%" and "ab%"; a mixed-case value such as "aBc" matches
                    // neither.
                    par.Add(":CON1", condition.ToUpper() + "%");
                    par.Add(":CON2", condition.ToLower() + "%");
                    data.ExecuteDataset(sql, par, ds, "S_CHARGE_UNITE");
                }
                return ds;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查询所有的“执行科室”（取自于医技科室和检验科室）
        /// </summary>
        /// <returns></returns>
        public DataSet FindExeOffice()
        {
            try
            {
                string sql = "";
                DataSet ds = new DataSet();
                //取科室
                sql = " SELECT DISTINCT S_MEDORD_OFFICE.EXECOFFICEID AS OFFICEID,T_OFFICE.OFFICE " +
                        " FROM S_MEDORD_OFFICE,T_OFFICE " +
                        " WHERE S_MEDORD_OFFICE.EXECOFFICEID=T_OFFICE.OFFICEID " +
                        " AND (T_OFFICE.OFFICETYPE = '医技' OR T_OFFICE.OFFICETYPE = '检验')" +
                        " ORDER BY T_OFFICE.OFFICE";
                // DISTINCT lists each office once, however many entries are linked to it. Offices
                // with no S_MEDORD_OFFICE row are not listed, even if their type qualifies.
                data.ExecuteDataset(sql, ds, "EXEOFFICE");
                return ds;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public DataSet FindExeMedordOffice(string MEDORDID)
        {
            try
            {
                string sql = "";
                DataSet ds = new DataSet();
                QueryParameterCollection par = new QueryParameterCollection(1);

                // Gives one row per execute office linked to the entry. An EXECOFFICEID with no
                // matching T_OFFICE row is dropped by the inner join.
                sql = "SELECT MEDORDID,T_OFFICE.OFFICEID,T_OFFICE.OFFICE,T_OFFICE.SPELLNO,T_OFFICE.STROKENO,T_OFFICE.CUSTOMNO,T_OFFICE.CODENO FROM S_MEDORD_OFFICE,T_OFFICE where S_MEDORD_OFFICE.EXECOFFICEID = T_OFFICE.OFFICEID and  MEDORDID = @MEDORDID";
                par.Add("@MEDORDID", MEDORDID);
                data.ExecuteDataset(sql, par, ds, "EXEOFFICE");
                return ds;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        /// 按执行科室的ID来查找检查化验
        /// </summary>
        /// <param name="officeID">执行科室的ID</param>
        /// <returns></returns>
        public DataSet FindAllCheckTestByExeOfficeID(string officeID)
        {            
            try
            {
                string sql = "";
                DataSet ds = new DataSet();
                // Null or empty selects entries for all their offices. "-1" after trimming selects
                // entries without any office join. Any other value selects a single office.
                if (string.IsNullOrEmpty(officeID))
                {
                    // The LEFT JOIN keeps entries whose CHECKITEMID has no E_CHECKITEM row, with
                    // CHECKITEMNAME set to NULL. CHECKS and AMOUNT are the constants 0 and 1 on
                    // every row. Grouping by office gives one row per entry per linked office.
                    sql =
                           " SELECT E.CHECKITEMNAME,S_MEDORD_MAIN.CHECKITEMID,S_MEDORD_MAIN.MEDORDNAME " +
                           ",S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.SPELLNO,S_MEDORD_MAIN.CUSTOMNO,S_MEDORD_MAIN.STROKENO,S_MEDORD_OFFICE.EXECOFFICEID AS OFFICEID,T_OFFICE.OFFICE,  " +
                           "  S_MEDORD_MAIN.UNIT,INSPECTTYPE,INSPECTCATEGORY,SUBCATEGORY" +
                           ", SUM(D_SUMMARY_INFO.UNITPRICE*S_MEDORD_DETAIL.AMOUNT) AS UNITPRICE " +
                           ",0 AS CHECKS,1 AS AMOUNT, S_MEDORD_MAIN.EXCLUDETYPE  " +
                           " FROM S_MEDORD_OFFICE,S_MEDORD_DETAIL,D_SUMMARY_INFO,T_OFFICE,S_MEDORD_MAIN " +
                           " LEFT JOIN E_CHECKITEM E ON S_MEDORD_MAIN.CHECKITEMID=E.CHECKITEMID " +
                           " WHERE S_MEDORD_OFFICE.MEDORDID = S_MEDORD_MAIN.MEDORDID " +
                           "AND S_MEDORD_MAIN.MEDORDID = S_MEDORD_DETAIL.MEDORDID " +
                           "AND  S_MEDORD_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID " +
                           "AND S_MEDORD_MAIN.MEDORDTYPE = '检查化验'  AND T_OFFICE.OFFICEID=S_MEDORD_OFFICE.EXECOFFICEID " +
                           "AND D_SUMMARY_INFO.STOPFLAG=0 AND S_MEDORD_MAIN.TYPE<>'门诊' and S_MEDORD_MAIN.STOPFLAG=0 " +
                           " GROUP BY S_MEDORD_MAIN.MEDORDNAME,S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.UNIT,S_MEDORD_MAIN.SPELLNO, " +
                           " S_MEDORD_MAIN.CUSTOMNO,S_MEDORD_MAIN.STROKENO,S_MEDORD_OFFICE.EXECOFFICEID,T_OFFICE.OFFICE,S_MEDORD_MAIN.CHECKITEMID, " +
                           " S_MEDORD_MAIN.EXCLUDETYPE,E.CHECKITEMNAME,INSPECTTYPE,INSPECTCATEGORY,SUBCATEGORY ";
                    data.ExecuteDataset(sql, ds);
                }
                else if (officeID.Trim() == "-1")
                {
                    // Because S_MEDORD_OFFICE is not joined here, entries with no office row are
                    // included too. Each entry appears once, with OFFICEID fixed to '-1' and a
                    // blank OFFICE.
                    sql =
                        " SELECT E.CHECKITEMNAME,S_MEDORD_MAIN.CHECKITEMID,S_MEDORD_MAIN.MEDORDNAME " +
                        ",S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.SPELLNO, S_MEDORD_MAIN.CUSTOMNO,S_MEDORD_MAIN.STROKENO,'-1' AS OFFICEID,'' as OFFICE,  " +
                        "S_MEDORD_MAIN.UNIT,INSPECTTYPE,INSPECTCATEGORY,SUBCATEGORY, " +
                        "SUM(D_SUMMARY_INFO.UNITPRICE*S_MEDORD_DETAIL.AMOUNT) AS UNITPRICE " +
                        ",0 AS CHECKS,1 AS AMOUNT, S_MEDORD_MAIN.EXCLUDETYPE " +
                        " FROM  S_MEDORD_DETAIL,D_SUMMARY_INFO,S_MEDORD_MAIN " +
                        " LEFT JOIN E_CHECKITEM E ON S_MEDORD_MAIN.CHECKITEMID=E.CHECKITEMID " +
                        " WHERE S_MEDORD_MAIN.MEDORDID = S_MEDORD_DETAIL.MEDORDID " +
                        "AND  S_MEDORD_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID " +
                        "AND S_MEDORD_MAIN.MEDORDTYPE = '检查化验' " +
                        "AND D_SUMMARY_INFO.STOPFLAG=0 AND S_MEDORD_MAIN.TYPE<>'门诊' and S_MEDORD_MAIN.STOPFLAG=0 " +
                        " GROUP BY S_MEDORD_MAIN.MEDORDNAME,S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.UNIT,S_MEDORD_MAIN.SPELLNO, " +
                        " S_MEDORD_MAIN.CUSTOMNO,S_MEDORD_MAIN.STROKENO,S_MEDORD_MAIN.CHECKITEMID, " +
                        " S_MEDORD_MAIN.EXCLUDETYPE,E.CHECKITEMNAME,INSPECTTYPE,INSPECTCATEGORY,SUBCATEGORY ";
                    data.ExecuteDataset(sql, ds);
                }
                else
                {
                    // The same query as the null branch, limited by @OFFICEID to one execute
                    // office.
                    sql =
                           " SELECT E.CHECKITEMNAME,S_MEDORD_MAIN.CHECKITEMID,S_MEDORD_MAIN.MEDORDNAME " +
                           ",S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.SPELLNO,S_MEDORD_MAIN.CUSTOMNO,S_MEDORD_MAIN.STROKENO,S_MEDORD_OFFICE.EXECOFFICEID AS OFFICEID,T_OFFICE.OFFICE,  " +
                           " S_MEDORD_MAIN.UNIT,INSPECTTYPE,INSPECTCATEGORY,SUBCATEGORY " +
                           ", SUM(D_SUMMARY_INFO.UNITPRICE*S_MEDORD_DETAIL.AMOUNT) AS UNITPRICE " +
                           ",0 AS CHECKS,1 AS AMOUNT, S_MEDORD_MAIN.EXCLUDETYPE  " +
                           " FROM S_MEDORD_OFFICE,S_MEDORD_DETAIL,D_SUMMARY_INFO,T_OFFICE,S_MEDORD_MAIN " +
                           " LEFT JOIN E_CHECKITEM E ON S_MEDORD_MAIN.CHECKITEMID=E.CHECKITEMID " +
                           " WHERE S_MEDORD_OFFICE.MEDORDID = S_MEDORD_MAIN.MEDORDID " +
                           "AND S_MEDORD_MAIN.MEDORDID = S_MEDORD_DETAIL.MEDORDID " +
                           "AND  S_MEDORD_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID " +
                           "AND S_MEDORD_MAIN.MEDORDTYPE = '检查化验'  AND T_OFFICE.OFFICEID=S_MEDORD_OFFICE.EXECOFFICEID " +
                           "AND D_SUMMARY_INFO.STOPFLAG=0 AND S_MEDORD_MAIN.TYPE<>'门诊' AND S_MEDORD_OFFICE.EXECOFFICEID=@OFFICEID and S_MEDORD_MAIN.STOPFLAG=0 " +
                           " GROUP BY S_MEDORD_MAIN.MEDORDNAME,S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.UNIT,S_MEDORD_MAIN.SPELLNO, " +
                           " S_MEDORD_MAIN.CUSTOMNO,S_MEDORD_MAIN.STROKENO,S_MEDORD_OFFICE.EXECOFFICEID,T_OFFICE.OFFICE,S_MEDORD_MAIN.CHECKITEMID, " +
                           " S_MEDORD_MAIN.EXCLUDETYPE,E.CHECKITEMNAME,INSPECTTYPE,INSPECTCATEGORY,SUBCATEGORY ";
                    QueryParameterCollection par = new QueryParameterCollection(1);
                    // The id is bound untrimmed, although the "-1" test above trims it.
                    par.Add("@OFFICEID", officeID);
                    data.ExecuteDataset(sql, par, ds);
                }
                return ds;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        /// find all rows in the table named <c>S_MEDORD_MAIN</c>
        /// </summary>
		/// <returns>the dataset with all of <c>DataRow</c></returns>
        public DataSet FindAll()
        {
            try
            {
                string sql = "";
                MedordMainData medordMainData = new MedordMainData();
                // The constant blank CHECKITEM column gives the result a CHECKITEM column
                // alongside every table column. DISTINCT then removes rows that are identical in
                // every column.
                sql = " SELECT distinct '' AS CHECKITEM,S_MEDORD_MAIN.*" +
                        " FROM  S_MEDORD_MAIN ";
                // The typed MedordMainData is filled into its S_MEDORD_MAIN table, as in the key
                // lookups.
                data.ExecuteDataset(sql, medordMainData, "S_MEDORD_MAIN");
                return medordMainData;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        /// 查询医嘱用语及医嘱明细对应的项目，用于维护检查、检验及护理
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllMedordMainAndItem()
        {
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();
                // The join to S_MEDORD_DETAIL only requires each entry to have at least one detail
                // row. DISTINCT folds back the repeats that the join produces per detail. STROKENO
                // is returned under the name CODENO.
                sql = " SELECT DISTINCT SM.MEDORDNAME AS CHARGEITEM,SM.CHECKITEMID,SM.CUSTOMNO,SM.EXCLUDETYPE,SM.LISITEMID,SM.MEDORDID,"
                    +" SM.MEDORDTYPE,SM.SPELLNO,SM.STROKENO AS CODENO,SM.TYPE,SM.UNIT "
                    +" FROM S_MEDORD_MAIN SM,S_MEDORD_DETAIL SMD WHERE sm.MEDORDID=smd.MEDORDID and (SM.TYPE='门诊' OR SM.TYPE='全部') ";
                data.ExecuteDataset(sql, ds);
                return ds;
            }
            catch (Exception ex)
            {
                // Unlike most methods here, this one rethrows a plain Exception, still keeping the
                // original as the inner exception.
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 护理使用
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllMedordMainToHlZL()
        {
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();
                // Adds an INSPECTTYPE condition to the query of FindAllMedordMainAndItem. The
                // explicit empty-or-NULL test is needed because NULL<>'化验' is not true in SQL, so
                // NULL rows would otherwise be dropped.
                sql = " SELECT DISTINCT SM.MEDORDNAME AS CHARGEITEM,SM.CHECKITEMID,SM.CUSTOMNO,SM.EXCLUDETYPE,SM.LISITEMID,SM.MEDORDID,"
                    + " SM.MEDORDTYPE,SM.SPELLNO,SM.STROKENO AS CODENO,SM.TYPE,SM.UNIT "
                    + " FROM S_MEDORD_MAIN SM,S_MEDORD_DETAIL SMD "
                    + " WHERE sm.MEDORDID=smd.MEDORDID and (SM.TYPE='门诊' OR SM.TYPE='全部') and ((sm.INSPECTTYPE='' or INSPECTTYPE is null) " 
                    + " or (sm.INSPECTTYPE<>'化验' and sm.INSPECTTYPE<>'检查'))";
                data.ExecuteDataset(sql, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 住院退费
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllMedordMainToHlZL(int stopflag)
        {
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();
                // The inner DISTINCT runs before the sum and includes dsi.UNITPRICE, so items with
                // equal unit prices collapse to one row. For example, prices 10, 10 and 5 total
                // 15. Amount is not multiplied in, and HAVING drops entries whose total is
                // negative.
                sql = @"SELECT  CHARGEITEM,CHECKITEMID,CUSTOMNO,EXCLUDETYPE,LISITEMID,MEDORDID,MEDORDTYPE ,SPELLNO,CODENO,TYPE,UNIT,SUM(UNITPRICE) UNITPRICE FROM ( SELECT DISTINCT SM.MEDORDNAME AS CHARGEITEM,SM.CHECKITEMID,SM.CUSTOMNO,SM.EXCLUDETYPE,SM.LISITEMID,SM.MEDORDID,
                    SM.MEDORDTYPE,SM.SPELLNO,SM.STROKENO AS CODENO,SM.TYPE,SM.UNIT,dsi.UNITPRICE 
                    FROM S_MEDORD_MAIN SM,S_MEDORD_DETAIL SMD,D_SUMMARY_INFO DSI
                     WHERE sm.MEDORDID=smd.MEDORDID and (SM.TYPE='门诊' OR SM.TYPE='全部') and SM.STOPFLAG=0 and ((sm.INSPECTTYPE='' or INSPECTTYPE is null) 
                    or (sm.INSPECTTYPE<>'化验' and sm.INSPECTTYPE<>'检查')) and dsi.ITEMID=smd.ITEMID ) E 
                    group  BY CHARGEITEM,CHECKITEMID,CUSTOMNO,EXCLUDETYPE,LISITEMID,MEDORDID,MEDORDTYPE,SPELLNO,CODENO,TYPE,UNIT  HAVING SUM(UNITPRICE)>=0";
                      data.ExecuteDataset(sql, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询医嘱用语表及医嘱明细表，用户检查、检验及护理的用语匹配关系表S_MEDORD_DETAIL
        /// </summary>
        /// <returns></returns>
        public DataSet FindMedordType()
        {
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();
                // Entries with MEDORDTYPE '检查化验' linked to at least one detail row. MEDORDID comes
                // back as ITEMID, and STROKENO comes back both under its own name and as CODENO.
                sql = " SELECT DISTINCT SM.MEDORDNAME AS CHARGEITEM,SM.CHECKITEMID,SM.CUSTOMNO,SM.STROKENO,SM.EXCLUDETYPE,SM.LISITEMID,SM.MEDORDID AS ITEMID," +
                      " SM.MEDORDTYPE,SM.SPELLNO,SM.STROKENO AS CODENO,SM.TYPE,SM.UNIT,INSPECTTYPE,INSPECTCATEGORY,SUBCATEGORY " +
                      " FROM S_MEDORD_MAIN SM,S_MEDORD_DETAIL SMD " +
                      " WHERE SM.MEDORDID = SMD.MEDORDID AND SM.MEDORDTYPE='检查化验' AND (SM.TYPE='门诊' OR SM.TYPE='全部') ";
                data.ExecuteDataset(sql, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询医嘱用语表及医嘱明细表，用户检查、检验及护理的用语匹配关系表S_MEDORD_DETAIL
        /// </summary>
        /// <returns></returns>
        public DataSet FindMeddordTypeHuli()
        {
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();
                // The same query as FindMedordType, except that MEDORDTYPE must be '护理项目'.
                sql = " SELECT DISTINCT SM.MEDORDNAME AS CHARGEITEM,SM.CHECKITEMID,SM.CUSTOMNO,SM.STROKENO,SM.EXCLUDETYPE,SM.LISITEMID,SM.MEDORDID AS ITEMID," +
                      " SM.MEDORDTYPE,SM.SPELLNO,SM.STROKENO AS CODENO,SM.TYPE,SM.UNIT,INSPECTTYPE,INSPECTCATEGORY,SUBCATEGORY " +
                      " FROM S_MEDORD_MAIN SM,S_MEDORD_DETAIL SMD " +
                      " WHERE SM.MEDORDID = SMD.MEDORDID AND SM.MEDORDTYPE='护理项目' AND (SM.TYPE='门诊' OR SM.TYPE='全部') ";
                data.ExecuteDataset(sql, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
		public DataSet FindAllByOfficeID(string EXECOFFICEID)
		{
			try
			{
				string sql="";
				DataSet ds =new DataSet();
				QueryParameterCollection par;
				// Gives one row per entry linked to the office, with the office name and id in
				// front of all S_MEDORD_MAIN columns. An office with no T_OFFICE row returns
				// nothing.
				sql =" SELECT C.OFFICE,A.EXECOFFICEID,B.* FROM S_MEDORD_OFFICE A,S_MEDORD_MAIN B, T_OFFICE C " + 
					"  WHERE A.EXECOFFICEID=@EXECOFFICEID AND A.MEDORDID = B.MEDORDID AND A.EXECOFFICEID=C.OFFICEID ";
				par = new QueryParameterCollection(1);
				par.Add("@EXECOFFICEID", EXECOFFICEID);
				data.ExecuteDataset(sql, par, ds);
				return ds;
			}
			catch (Exception exception)
			{
				throw new LogonException(exception.Message, exception);
			}
		}
		public DataSet FindAllDetail()
		{
			string sql="";
			try
			{
				DataSet ds =new DataSet();
				// Gives one row per detail item, carrying the entry's columns, the item id, the
				// amount and the item's CHARGEITEM, ordered by MEDORDID. Entries without detail
				// rows are not returned.
				sql ="SELECT '' AS CHECKITEM,S_MEDORD_MAIN.*,S_MEDORD_DETAIL.ITEMID,S_MEDORD_DETAIL.AMOUNT AS AMOUNT, "+
					" D_SUMMARY_INFO.CHARGEITEM "+
					" FROM S_MEDORD_MAIN,S_MEDORD_DETAIL,D_SUMMARY_INFO "+
					" where S_MEDORD_MAIN.MEDORDID = S_MEDORD_DETAIL.MEDORDID "+
					" and S_MEDORD_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID order by S_MEDORD_MAIN.MEDORDID";
				data.ExecuteDataset(sql,ds, "S_MEDORD_MAIN");
				return ds;
			}
			catch (Exception exception)
			{
				throw new LogonException(exception.Message, exception);
			}
		}

        /// <summary>
        /// 查询医嘱用语信息
        /// </summary>
        /// <returns>医嘱用语数据集合</returns>
        public DataSet FindAllMedordMain()
        {
            string sql = "";
            DataSet ds = new DataSet();
            try
            {
                // The outer join keeps entries with no matching check item, and their E_CHECKITEM
                // columns come back NULL. Both tables contribute a CHECKITEMID column.
                sql = " select S_MEDORD_MAIN.*,E_CHECKITEM.* from S_MEDORD_MAIN left outer join E_CHECKITEM on S_MEDORD_MAIN.CHECKITEMID=E_CHECKITEM.CHECKITEMID ";
                data.ExecuteDataset(sql, ds, "S_MEDORD_MAIN");
                return ds;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

		/// <summary>
		/// 查找医嘱用语对应的价表
		/// </summary>
		/// <param name="medOrdID">医嘱用语编码</param>
		/// <returns>(医嘱用语)DataSet</returns>
		public DataSet FindSummaryInfoByMedOrdID(string medOrdID)
		{
			try
			{
				string sql ="";
				DataSet ds =new DataSet();
				QueryParameterCollection par;
				// Gives one row per charge item of the entry, with the detail AMOUNT. The column
				// named MEDORDTYPE holds S_MEDORD_MAIN.TYPE, not the MEDORDTYPE column.
				sql =" SELECT D_SUMMARY_INFO.*,S_MEDORD_DETAIL.AMOUNT,S_MEDORD_MAIN.TYPE as MEDORDTYPE " + 
					" FROM S_MEDORD_DETAIL,D_SUMMARY_INFO,S_MEDORD_MAIN " + 
					" WHERE S_MEDORD_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID AND " +
					" S_MEDORD_DETAIL.MEDORDID=@MEDORDID " + 
					" AND S_MEDORD_DETAIL.MEDORDID = S_MEDORD_MAIN.MEDORDID ";
				par = new QueryParameterCollection(1);
				par.Add("@MEDORDID", medOrdID);
				data.ExecuteDataset(sql, par, ds, "S_MEDORD_MAIN");
				// Reads the first table of the set, which the call above filled under the name
				// S_MEDORD_MAIN.
				if(ds.Tables[0].Rows.Count <= 0)
				{
					// An entry with no linked charge items is treated as an error. The catch below
					// wraps this exception in a LogonException with the same message.
					throw new Exception("医嘱用语编码<"+medOrdID+">对应的收费项目明细没有正确的匹配项，请检查医嘱用语对应关系维护！");
				}
				return ds;
			}
			catch (Exception exception)
			{
				throw new LogonException(exception.Message, exception);
			}
		}

        /// <summary>
        /// 按照医嘱类型查询医嘱列表
        /// </summary>
        /// <param name="MEDORDTYPE"> 医嘱类型 </param>
        /// <returns></returns>
        public DataSet FindMedordByMedordType(string MEDORDTYPE)
        {
            try
            {
                string sql;
                DataSet ds = new DataSet();
                QueryParameterCollection par = new QueryParameterCollection();

                // The result is every entry of the given type that has a charge item that is not
                // stopped, repeated once per such item.
                sql = " SELECT A.* FROM  S_MEDORD_MAIN A, S_MEDORD_DETAIL B ,D_SUMMARY_INFO C "
                  + " WHERE A.MEDORDID = B.MEDORDID AND B.ITEMID = C.ITEMID AND C.STOPFLAG= 0 AND A.MEDORDTYPE = :MEDORDTYPE ";
                par.Clear();
                par.Add(":MEDORDTYPE", MEDORDTYPE);
                data.ExecuteDataset(sql, par, ds);
                return ds;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 按照主键查询数据
        /// </summary>
        /// <param name="MEDORDID">医嘱编号</param>
        /// <returns></returns>
        public DataSet FindOneByPrimaryKey(string MEDORDID)
        {
            try
            {
                string sql;
                MedordMainData medordMainData = new MedordMainData();
                QueryParameterCollection par = new QueryParameterCollection();

                // The outer join adds the check item's CHECKITEM, or NULL when there is none. The
                // result goes into the typed set, as in FindByPrimaryKey.
                sql = " select S_MEDORD_MAIN.*,E_CHECKITEM.CHECKITEM "
                           + " from S_MEDORD_MAIN left outer join E_CHECKITEM on S_MEDORD_MAIN.CHECKITEMID=E_CHECKITEM.CHECKITEMID "
                           + " WHERE S_MEDORD_MAIN.MEDORDID =:MEDORDID";

                par.Clear();
                par.Add(":MEDORDID", MEDORDID);

                data.ExecuteDataset(sql, par, medordMainData, "S_MEDORD_MAIN");
                return medordMainData;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 根据医嘱编码查找信息
        /// </summary>
        /// <param name="medordid">医嘱编码</param>
        /// <returns></returns>
        public DataSet FindMedordAndUnitprice(string medordid)
        {
            try
            {
                string m_sql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection par = new QueryParameterCollection();

                // Gives one row per linked charge item with its own UNITPRICE and AMOUNT. Unlike
                // the search methods, no total is computed here.
                m_sql = " SELECT SM.MEDORDID,DS.ITEMID,DS.CHARGEITEM,DS.UNITPRICE,SMD.AMOUNT,SM.EXEMPLAR " +
                        " FROM S_MEDORD_MAIN SM,S_MEDORD_DETAIL SMD,D_SUMMARY_INFO DS " + 
                        " WHERE SM.MEDORDID = SMD.MEDORDID " +
                        " AND SMD.ITEMID = DS.ITEMID " +
                        " AND SM.MEDORDID=@MEDORDID ";

                par.Add("@MEDORDID", medordid);
                data.ExecuteDataset(m_sql, par, ds);
                return ds;
            }
            catch (Exception ex)
            {
                // The new exception carries only the message; the original exception is not
                // attached as an inner exception.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 根据医嘱用语编码查询对应的价表数据
        /// </summary>
        /// <param name="medordid">医嘱用语编码</param>
        /// <returns></returns>
        public DataSet FindSummaryItemID(string medordid)
        {
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection par = new QueryParameterCollection(1);
                // Only MEDORDID is selected, so the result simply shows whether the key exists:
                // one row if it does, no rows if not.
                sql = " SELECT MEDORDID FROM S_MEDORD_MAIN WHERE MEDORDID=@MEDORDID ";
                par.Add("@MEDORDID", medordid);
                data.ExecuteDataset(sql, par, ds);
                return ds;
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
        }

        /// <summary>
        /// 根据收费项目查询对应的检查检验医嘱数据
        /// </summary>
        /// <param name="ItemID">医嘱编码</param>
        /// <returns></returns>
        public bool IsContainCheckItem(string ItemID)
        {
            try
            {
                // The inner join matches only when the entry's CHECKITEMID exists in E_CHECKITEM.
                // An entry with a NULL or unknown CHECKITEMID gives no row.
                string sql = " SELECT SM.MEDORDID FROM S_MEDORD_MAIN SM,E_CHECKITEM EC "
                           + " WHERE SM.CHECKITEMID = EC.CHECKITEMID AND SM.MEDORDID=:MEDORDID ";
                QueryParameterCollection par = new QueryParameterCollection(1);
                par.Add(":MEDORDID", ItemID);
                object obj = data.ExecuteScalar(sql, par);
                // A null scalar is taken as no match. Any returned MEDORDID counts as true,
                // whatever its value.
                if (obj == null) return false;

                return true;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 按照医嘱类型查询医嘱列表
        /// </summary>
        /// <param name="MEDORDTYPE"> 医嘱类型 </param>
        /// <param name="displayMZ"> 是否显示门诊 </param>
        /// <returns></returns>
        public DataSet FindMedordByMedordType(string MEDORDTYPE, bool displayMZ)
        {
            try
            {
                string sql;
                DataSet ds = new DataSet();
                QueryParameterCollection par = new QueryParameterCollection();
                if (displayMZ)//如果是门诊，那么页面的编辑项目需要加以控制
                {
                    // Both branches require STOPFLAG=0. This branch accepts any TYPE.
                    sql = " SELECT A.* FROM  S_MEDORD_MAIN A WHERE A.MEDORDTYPE = :MEDORDTYPE AND A.STOPFLAG=0 ";
                }
                else
                {
                    // Here entries whose TYPE is '门诊' are excluded. The <> test also drops entries
                    // whose TYPE is NULL.
                    sql = " SELECT A.* FROM  S_MEDORD_MAIN A  WHERE A.MEDORDTYPE = :MEDORDTYPE AND A.STOPFLAG=0 AND A.TYPE <> '门诊'";
                }
                par.Clear();
                par.Add(":MEDORDTYPE", MEDORDTYPE);
                data.ExecuteDataset(sql, par, ds);
                return ds;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 根据检查检验类别查询
        /// </summary>
        /// <param name="inspectcategory"></param>
        /// <param name="filters"></param>
        /// <returns></returns>
        public DataSet FindByInspectCategoryInhos(string inspectcategory, string insCat, string filters)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sql = "";
                QueryParameterCollection pc;
                DataSet ds = new DataSet();

                // Only the empty string skips the search condition. A null filters value goes to
                // the else branch and is bound as null.
                if (filters == "")
                {
                    // Requires a TYPE other than '门诊', STOPFLAG=0, MEDORDTYPE '检查化验', INSPECTTYPE
                    // '检查' and both category values. CHECKITEMID is grouped and returned with each
                    // entry.
                    sql = @"SELECT S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,sum(D_SUMMARY_INFO.unitprice*S_MEDORD_DETAIL.amount) as UNITPRICE,S_MEDORD_MAIN.UNIT,SUBCATEGORY,S_MEDORD_MAIN.REMARK ,S_MEDORD_MAIN.CHECKITEMID  
                            from S_MEDORD_MAIN,S_MEDORD_DETAIL,D_SUMMARY_INFO WHERE S_MEDORD_MAIN.MEDORDID = S_MEDORD_DETAIL.MEDORDID and S_MEDORD_DETAIL.ITEMID 
                        = D_SUMMARY_INFO.ITEMID and S_MEDORD_MAIN.type<>'门诊' and S_MEDORD_MAIN.STOPFLAG=0 and S_MEDORD_MAIN.MEDORDTYPE='检查化验'  and INSPECTTYPE='检查' AND INSPECTCATEGORY=@INSPECTCATEGORY and SUBCATEGORY=@SUBCATEGORY group by S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,SUBCATEGORY,S_MEDORD_MAIN.UNIT,S_MEDORD_MAIN.REMARK ,S_MEDORD_MAIN.CHECKITEMID";
                    pc = new QueryParameterCollection(2);
                    pc.Add("@INSPECTCATEGORY", inspectcategory);
                    pc.Add("@SUBCATEGORY", insCat);
                    data.ExecuteDataset(sql, pc, ds, "S_MEDORD_MAIN");
                }
                else
                {
                    sql = @"SELECT S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,sum(D_SUMMARY_INFO.unitprice*S_MEDORD_DETAIL.amount) as UNITPRICE,S_MEDORD_MAIN.UNIT,SUBCATEGORY,S_MEDORD_MAIN.REMARK  ,S_MEDORD_MAIN.CHECKITEMID  from 
                        S_MEDORD_MAIN,S_MEDORD_DETAIL,D_SUMMARY_INFO WHERE S_MEDORD_MAIN.MEDORDID = S_MEDORD_DETAIL.MEDORDID and S_MEDORD_DETAIL.ITEMID 
                        = D_SUMMARY_INFO.ITEMID and S_MEDORD_MAIN.type<>'门诊' and S_MEDORD_MAIN.STOPFLAG=0 and S_MEDORD_MAIN.MEDORDTYPE='检查化验' and INSPECTTYPE='检查' AND INSPECTCATEGORY=@INSPECTCATEGORY and SUBCATEGORY=@SUBCATEGORY and (S_MEDORD_MAIN.MEDORDNAME like @Filters or lower(S_MEDORD_MAIN.SpellNo) like @filters  or lower(S_MEDORD_MAIN.CustomNo) like @filters or lower(S_MEDORD_MAIN.StrokeNo) like @filters) group by S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,SUBCATEGORY,S_MEDORD_MAIN.UNIT,S_MEDORD_MAIN.REMARK,S_MEDORD_MAIN.CHECKITEMID ";
                    pc = new QueryParameterCollection(3);
                    pc.Add("@INSPECTCATEGORY", inspectcategory);
                    pc.Add("@SUBCATEGORY", insCat);
                    // Unlike FindByInspectCategory, the filter is bound as given, without
                    // lowercasing. To match the lower() columns, the caller has to pass the
                    // pattern in lowercase, with any '%' wildcards.
                    pc.Add("@filters", filters);
                    data.ExecuteDataset(sql, pc, ds, "S_MEDORD_MAIN");
                }
                return ds;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查询医嘱明细
        /// </summary>
        /// <param name="medordID"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(string medordID)
        {
            // A string argument binds to this overload, not the object or ArrayList ones. It runs
            // the same single-table query and returns the typed set.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sql = "";
                sql = "SELECT " +
                    "S_MEDORD_MAIN.MEDORDID," +
                    "S_MEDORD_MAIN.SPELLNO," +
                    "S_MEDORD_MAIN.CUSTOMNO," +
                    "S_MEDORD_MAIN.STROKENO," +
                    "S_MEDORD_MAIN.TYPE," +
                    "S_MEDORD_MAIN.CHECKITEMID," +
                    "S_MEDORD_MAIN.LISITEMID," +
                    "S_MEDORD_MAIN.MEDORDTYPE," +
                    "S_MEDORD_MAIN.MEDORDNAME," +
                    "S_MEDORD_MAIN.EXCLUDETYPE," +
                    "S_MEDORD_MAIN.UNIT," +
                    "INSPECTTYPE," +
                    "INSPECTCATEGORY," +
                    "SUBCATEGORY," +
                    "REMARK," +
                    "EXEMPLAR" +
                    " from S_MEDORD_MAIN" +
                    " WHERE MEDORDID=@MEDORDID";
                QueryParameterCollection pc = new QueryParameterCollection(1);
                pc.Add("@MEDORDID", medordID);
                MedordMainData medordMainData = new MedordMainData();
                // A key with no match leaves the typed set's S_MEDORD_MAIN table empty instead of
                // throwing.
                data.ExecuteDataset(sql, pc, medordMainData, "S_MEDORD_MAIN");
                return medordMainData;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }


        public DataSet FindByInspectTypeInhos(string insType, string examItem, string strFilter, int stopflag)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sql = "";
                QueryParameterCollection pc;
                DataSet ds = new DataSet();
                // With no examItem, any non-empty INSPECTCATEGORY is accepted. Otherwise the
                // category must equal examItem.
                if (examItem == "")
                {
                    // The uppercased filter is matched against SPELLNO and CUSTOMNO only, and rows
                    // are ordered by SPELLNO. INSPECTCATEGORY<>'' also drops NULL categories,
                    // because a comparison with NULL is not true.
                    sql = @"SELECT S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,S_MEDORD_MAIN.SPELLNO,S_MEDORD_MAIN.UNIT,
						sum(D_SUMMARY_INFO.unitprice*S_MEDORD_DETAIL.amount) as UNITPRICE,S_MEDORD_MAIN.REMARK,S_MEDORD_MAIN.EXEMPLAR,S_MEDORD_MAIN.CHECKITEMID,S_MEDORD_MAIN.INSPECTCATEGORY 
						FROM S_MEDORD_MAIN,S_MEDORD_DETAIL,D_SUMMARY_INFO    
						WHERE S_MEDORD_MAIN.MEDORDID = S_MEDORD_DETAIL.MEDORDID and S_MEDORD_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID    
						and S_MEDORD_MAIN.TYPE<>'门诊' AND S_MEDORD_MAIN.MEDORDTYPE='检查化验' and INSPECTTYPE=@INSPECTTYPE and S_MEDORD_MAIN.STOPFLAG=0 and S_MEDORD_MAIN.INSPECTCATEGORY<>''  
						and (UPPER(S_MEDORD_MAIN.SPELLNO) like @Filter or UPPER(S_MEDORD_MAIN.CUSTOMNO) like @Filter)  
						group by S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME, S_MEDORD_MAIN.SPELLNO,S_MEDORD_MAIN.UNIT,S_MEDORD_MAIN.REMARK,S_MEDORD_MAIN.EXEMPLAR,S_MEDORD_MAIN.CHECKITEMID,S_MEDORD_MAIN.INSPECTCATEGORY  
						order by  S_MEDORD_MAIN.SPELLNO";
                    pc = new QueryParameterCollection(2);
                    pc.Add("@INSPECTTYPE", insType);
                    pc.Add("@Filter", strFilter.ToUpper());
                }
                else
                {
                    // The same query with the category bound to @INSPECTCATEGORY instead of tested
                    // for non-empty.
                    sql = @"SELECT S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,S_MEDORD_MAIN.SPELLNO,S_MEDORD_MAIN.UNIT,
						sum(D_SUMMARY_INFO.unitprice*S_MEDORD_DETAIL.amount) as UNITPRICE,S_MEDORD_MAIN.REMARK,S_MEDORD_MAIN.EXEMPLAR,S_MEDORD_MAIN.CHECKITEMID,S_MEDORD_MAIN.INSPECTCATEGORY 
						FROM S_MEDORD_MAIN,S_MEDORD_DETAIL,D_SUMMARY_INFO  
						WHERE S_MEDORD_MAIN.MEDORDID = S_MEDORD_DETAIL.MEDORDID and S_MEDORD_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID   
						and S_MEDORD_MAIN.TYPE<>'门诊' AND S_MEDORD_MAIN.MEDORDTYPE='检查化验' and INSPECTTYPE=@INSPECTTYPE AND S_MEDORD_MAIN.STOPFLAG=0 and S_MEDORD_MAIN.INSPECTCATEGORY=@INSPECTCATEGORY  
						and (UPPER(S_MEDORD_MAIN.SPELLNO) like @Filter or UPPER(S_MEDORD_MAIN.CUSTOMNO) like @Filter)  
						group by S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME, S_MEDORD_MAIN.SPELLNO,S_MEDORD_MAIN.UNIT,S_MEDORD_MAIN.REMARK,S_MEDORD_MAIN.EXEMPLAR,S_MEDORD_MAIN.CHECKITEMID,S_MEDORD_MAIN.INSPECTCATEGORY  
						order by  S_MEDORD_MAIN.SPELLNO";
                    pc = new QueryParameterCollection(3);
                    pc.Add("@INSPECTTYPE", insType);
                    pc.Add("@INSPECTCATEGORY", examItem);
                    pc.Add("@Filter", strFilter.ToUpper());
                }
                // One call runs whichever text and parameters the branch built, filling a table
                // named S_MEDORD_MAIN.
                data.ExecuteDataset(sql, pc, ds, "S_MEDORD_MAIN");
                return ds;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 根据医嘱显示检查检验目录
        /// </summary>
        /// <param name="medordid"></param>
        /// <returns></returns>
        public DataSet FindCPByInspectCategoryOfficeID(string medordid)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sql = "";
                DataSet ds = new DataSet();
                // A null or empty id lists every qualifying entry; a given id limits the list to
                // that entry.
                if(string.IsNullOrEmpty(medordid))
                {
                    // Joining S_MEDORD_OFFICE and grouping by EXECOFFICEID gives one row per entry
                    // per execute office. The left join to T_OFFICE keeps office ids that have no
                    // T_OFFICE row, with OFFICE set to NULL.
                    sql = @"
                            select S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,EXEMPLAR,S_MEDORD_MAIN.SPELLNO,INSPECTTYPE,INSPECTCATEGORY,SUBCATEGORY
                            ,S_MEDORD_MAIN.UNIT, sum(D_SUMMARY_INFO.unitprice*S_MEDORD_DETAIL.amount) as UNITPRICE,EXECOFFICEID ,t.OFFICE
                            from S_MEDORD_MAIN,S_MEDORD_DETAIL,D_SUMMARY_INFO,S_MEDORD_OFFICE 
                            left join T_OFFICE t on S_MEDORD_OFFICE.EXECOFFICEID = t.OFFICEID
                            where S_MEDORD_MAIN.MEDORDID = S_MEDORD_DETAIL.MEDORDID and S_MEDORD_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID and
                             S_MEDORD_MAIN.type<>'门诊' and S_MEDORD_OFFICE.MEDORDID=S_MEDORD_MAIN.MEDORDID and S_MEDORD_MAIN.STOPFLAG=0 and
                             S_MEDORD_MAIN.MEDORDTYPE='检查化验' AND INSPECTCATEGORY != '' 
                            group by S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,EXEMPLAR,S_MEDORD_MAIN.SPELLNO,INSPECTTYPE,INSPECTCATEGORY,SUBCATEGORY
                            ,S_MEDORD_MAIN.UNIT,EXECOFFICEID,t.OFFICE";
                     data.ExecuteDataset(sql, ds, "S_MEDORD_MAIN");
                }
                else
                {
                    // The same query as the null branch, limited to one MEDORDID.
                    sql = @" select S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,EXEMPLAR,S_MEDORD_MAIN.SPELLNO,INSPECTTYPE,INSPECTCATEGORY,SUBCATEGORY
                            ,S_MEDORD_MAIN.UNIT, sum(D_SUMMARY_INFO.unitprice*S_MEDORD_DETAIL.amount) as UNITPRICE,EXECOFFICEID ,t.OFFICE
                            from S_MEDORD_MAIN,S_MEDORD_DETAIL,D_SUMMARY_INFO,S_MEDORD_OFFICE 
                            left join T_OFFICE t on S_MEDORD_OFFICE.EXECOFFICEID = t.OFFICEID
                            where S_MEDORD_MAIN.MEDORDID = S_MEDORD_DETAIL.MEDORDID and S_MEDORD_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID and
                             S_MEDORD_MAIN.type<>'门诊' and S_MEDORD_OFFICE.MEDORDID=S_MEDORD_MAIN.MEDORDID and S_MEDORD_MAIN.STOPFLAG=0 and
                             S_MEDORD_MAIN.MEDORDTYPE='检查化验' AND INSPECTCATEGORY != '' and S_MEDORD_MAIN.MEDORDID = @MEDORDID 
                            group by S_MEDORD_MAIN.MEDORDID,S_MEDORD_MAIN.MEDORDNAME,EXEMPLAR,S_MEDORD_MAIN.SPELLNO,INSPECTTYPE,INSPECTCATEGORY,SUBCATEGORY
                            ,S_MEDORD_MAIN.UNIT,EXECOFFICEID,t.OFFICE";
                    QueryParameterCollection pc = new QueryParameterCollection();
                    // The collection is created without a capacity, and only @MEDORDID is added.
                    pc.Add("@MEDORDID",medordid);
                    data.ExecuteDataset(sql,pc, ds, "S_MEDORD_MAIN");
                }
                return ds;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        #endregion
    }
}
