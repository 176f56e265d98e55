/*
 * Stores and queries the grouped charge rows of table D_UNITE_CHARGE through an injected
 * IDataAccess. The IEntityDAO methods take a DataSet that must hold a table named D_UNITE_CHARGE,
 * turn each row into an INSERT, UPDATE or DELETE by its RowState, and rethrow any error as a
 * LogonException. The extra queries filter by USINGSUBSYS, OWNERID or a search text, and join
 * T_OFFICE to add EXECOFFICE. The GetUnionInfo overloads join T_CODEX or D_SUMMARY_INFO to compute
 * CHARGE. Every method reads the data field, so the instance must come from the IDataAccess
 * constructor.
 */
using System;
using System.Collections;
using System.Data;
using EntityData.His.Common;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Common { 
/// <summary>
/// Each query builds its SQL and parameters itself and keeps no state between calls except the data
/// field.
/// </summary>
public class UniteChargeDAO : IEntityDAO {
		#region 数据层类构造器
		/// <summary>
		/// Set only by the one-argument constructor. All statements and queries in this class go
		/// through it.
		/// </summary>
		private IDataAccess data; 

		/// <summary>
		/// Leaves data null, so any later call fails with a NullReferenceException. In the
		/// try/catch methods it arrives wrapped in a LogonException.
		/// </summary>
		public UniteChargeDAO()
		{
			
		}

		/// <summary>
		/// The IDataAccess given here runs all SQL. Each ParamField pair maps a placeholder to the
		/// DataRow column of the same name.
		/// </summary>
		public UniteChargeDAO(IDataAccess data)
		{
			this.data = data;
		}
		#endregion

        #region IEntityDAO 成员

    /// <summary>
    /// Inserts only rows marked Added. Unchanged, Modified and Deleted rows are skipped, so passing
    /// a freshly loaded DataSet writes nothing.
    /// </summary>
    public void insertEntity(System.Data.DataSet entityData)
    {
        try
        {
            SqlStruct _struct = new SqlStruct();
            _struct.SqlString = "INSERT INTO D_UNITE_CHARGE (UNITECODE,SPELLNO,CUSTOMNO,UNITENAME,OWNERID,AMOUNT,STROKENO,CODENO,USINGSUBSYS,UNITETYPE,EXECOFFICEID) values (:UNITECODE,:SPELLNO,:CUSTOMNO,:UNITENAME,:OWNERID,:AMOUNT,:STROKENO,:CODENO,:USINGSUBSYS,:UNITETYPE,:EXECOFFICEID)";
            _struct.ParamFields = new ParamField[]{new ParamField(":UNITECODE","UNITECODE"),new ParamField(":SPELLNO","SPELLNO"),new ParamField(":CUSTOMNO","CUSTOMNO"),new ParamField(":UNITENAME","UNITENAME"),new ParamField(":OWNERID","OWNERID"),new ParamField(":AMOUNT","AMOUNT"),new ParamField(":STROKENO","STROKENO"),new ParamField(":CODENO","CODENO"),new ParamField(":USINGSUBSYS","USINGSUBSYS"),new ParamField(":UNITETYPE","UNITETYPE"),new ParamField(":EXECOFFICEID","EXECOFFICEID")};
            int rows;
            // If the DataSet has no table named D_UNITE_CHARGE, the indexer returns null. The loop
            // then throws, and the catch below wraps that error.
            foreach(DataRow row in entityData.Tables["D_UNITE_CHARGE"].Rows)
            {
                if(row.RowState == DataRowState.Added)
                {
                    rows = data.ExecuteNonQuery(row,_struct);
                    // A zero count stops the loop at that row. Rows earlier in the loop have
                    // already been run through data.
                    if(rows==0)
                    {
                        throw new LogonException("记录没有新增成功！");
                    }
                }  
            }
        }
        catch(Exception exp)
        {
            // This also catches the LogonException thrown above, so callers get a LogonException
            // whose inner exception is the first one and whose message is the same.
            throw new LogonException(exp.Message,exp);
        }
    }

    /// <summary>
    /// Walks every row and picks the statement by RowState: Added becomes INSERT, Deleted becomes
    /// DELETE and Modified becomes UPDATE. The single _struct is reused, so each case sets both
    /// SqlString and ParamFields before it executes.
    /// </summary>
    public void updateEntity(System.Data.DataSet entityData)
    {
        try
        {
            SqlStruct _struct = new SqlStruct();
            int rows;
            foreach(DataRow row in entityData.Tables["D_UNITE_CHARGE"].Rows)
            {
                switch(row.RowState)
                {
                    case DataRowState.Added:
                    _struct.SqlString = "INSERT INTO D_UNITE_CHARGE (UNITECODE,SPELLNO,CUSTOMNO,UNITENAME,OWNERID,AMOUNT,STROKENO,CODENO,USINGSUBSYS,UNITETYPE,EXECOFFICEID) values (:UNITECODE,:SPELLNO,:CUSTOMNO,:UNITENAME,:OWNERID,:AMOUNT,:STROKENO,:CODENO,:USINGSUBSYS,:UNITETYPE,:EXECOFFICEID)";
                    _struct.ParamFields = new ParamField[]{new ParamField(":UNITECODE","UNITECODE"),new ParamField(":SPELLNO","SPELLNO"),new ParamField(":CUSTOMNO","CUSTOMNO"),new ParamField(":UNITENAME","UNITENAME"),new ParamField(":OWNERID","OWNERID"),new ParamField(":AMOUNT","AMOUNT"),new ParamField(":STROKENO","STROKENO"),new ParamField(":CODENO","CODENO"),new ParamField(":USINGSUBSYS","USINGSUBSYS"),new ParamField(":UNITETYPE","UNITETYPE"),new ParamField(":EXECOFFICEID","EXECOFFICEID")};
                    rows = data.ExecuteNonQuery(row,_struct);
                    if(rows==0)
                    {
                        throw new LogonException("记录没有新增成功！");
                    }
                    break;
                    // Deleted rows are matched on both UNITECODE and CODENO, so a group code with
                    // several CODENO lines loses only the one line.
                    case DataRowState.Deleted:
                    _struct.SqlString = "DELETE FROM D_UNITE_CHARGE WHERE UNITECODE=:UNITECODE AND CODENO=:CODENO";
                    _struct.ParamFields = new ParamField[]{new ParamField(":UNITECODE","UNITECODE"),new ParamField(":CODENO","CODENO")};
                    // The current values of a Deleted row cannot be read. RejectChanges restores
                    // the row to Unchanged with its original values, which lets UNITECODE and
                    // CODENO be read for the parameters. The row is then no longer marked deleted
                    // in the DataSet.
                    row.RejectChanges();
                    rows = data.ExecuteNonQuery(row,_struct);
                    if(rows==0)
                    {
                        throw new LogonException("记录没有删除成功！");
                    }
                    break;
                    // Every column but UNITECODE is written. The row is found by UNITECODE plus
                    // CODENO, and CODENO also appears in the SET list.
                    case DataRowState.Modified:
                    _struct.SqlString = "UPDATE D_UNITE_CHARGE SET SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,UNITENAME=:UNITENAME,OWNERID=:OWNERID,AMOUNT=:AMOUNT,STROKENO=:STROKENO,CODENO=:CODENO,USINGSUBSYS=:USINGSUBSYS,UNITETYPE=:UNITETYPE,EXECOFFICEID=:EXECOFFICEID WHERE UNITECODE=:UNITECODE AND CODENO=:CODENO";
                    _struct.ParamFields = new ParamField[]{new ParamField(":SPELLNO","SPELLNO"),new ParamField(":CUSTOMNO","CUSTOMNO"),new ParamField(":UNITENAME","UNITENAME"),new ParamField(":OWNERID","OWNERID"),new ParamField(":AMOUNT","AMOUNT"),new ParamField(":STROKENO","STROKENO"),new ParamField(":UNITECODE","UNITECODE"),new ParamField(":CODENO","CODENO"),new ParamField(":USINGSUBSYS","USINGSUBSYS"),new ParamField(":UNITETYPE","UNITETYPE"),new ParamField(":EXECOFFICEID","EXECOFFICEID")};
                    rows = data.ExecuteNonQuery(row,_struct);
                    if(rows==0)
                    {
                        throw new LogonException("记录没有更新成功！");
                    }
                    break;
                    // Unchanged and Detached rows fall here and are left alone.
                    default:
                    break;
                }  
            }
        }
        catch(Exception exp)
        {
            throw new LogonException(exp.Message,exp);
        }
    }

    /// <summary>
    /// Sends a DELETE for every row in the table, whatever its RowState. It keys on UNITECODE and
    /// CODENO.
    /// </summary>
    public void deleteEntity(System.Data.DataSet entityData)
    {
        try
        {
            SqlStruct _struct = new SqlStruct();
            _struct.SqlString = "DELETE FROM D_UNITE_CHARGE WHERE UNITECODE=:UNITECODE AND CODENO=:CODENO";
            _struct.ParamFields = new ParamField[]{new ParamField(":UNITECODE","UNITECODE"),new ParamField(":CODENO","CODENO")};
            int rows;
            foreach(DataRow row in entityData.Tables["D_UNITE_CHARGE"].Rows)
            {
                // If a key matches nothing, the method throws and the remaining rows are not
                // deleted.
                rows = data.ExecuteNonQuery(row,_struct);
                if(rows==0)
                {
                    throw new LogonException("记录没有删除成功！");
                }
            }
        }
        catch(Exception exp)
        {
            throw new LogonException(exp.Message,exp);
        }
    }

    /// <summary>
    /// Returns every CODENO line of one group code, loaded into table D_UNITE_CHARGE of a new
    /// UniteChargeData. An unknown code gives an empty table, not an error.
    /// </summary>
    public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
    {
        try
        {
            SqlStruct _struct = new SqlStruct();
            string strSQL = "";
        
            // The column list stops at UNITETYPE, so EXECOFFICEID is not among the selected
            // columns here.
            strSQL = "SELECT D_UNITE_CHARGE.UNITECODE,D_UNITE_CHARGE.SPELLNO,D_UNITE_CHARGE.CUSTOMNO,D_UNITE_CHARGE.UNITENAME,D_UNITE_CHARGE.OWNERID,D_UNITE_CHARGE.AMOUNT,D_UNITE_CHARGE.STROKENO,D_UNITE_CHARGE.CODENO,D_UNITE_CHARGE.USINGSUBSYS,D_UNITE_CHARGE.UNITETYPE from D_UNITE_CHARGE WHERE UNITECODE=:UNITECODE";
            QueryParameterCollection param = new QueryParameterCollection(1);
            param.Add(":UNITECODE",strKeyValue);
            UniteChargeData _ds = new UniteChargeData();
            data.ExecuteDataset(strSQL,param,_ds,"D_UNITE_CHARGE");
            return _ds;
        }
        catch(Exception exp)
        {
            throw new LogonException(exp.Message,exp);
        }
    }

    /// <summary>
    /// KeyValue[0] is the UNITECODE and KeyValue[1] the CODENO. A list with fewer than two items
    /// throws ArgumentOutOfRangeException, which comes out wrapped in a LogonException.
    /// </summary>
    public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
     {
        try
        {
            SqlStruct _struct = new SqlStruct();
            string strSQL = ""; 
            // The WHERE clause filters on UNITECODE only.
            strSQL = "SELECT D_UNITE_CHARGE.UNITECODE,D_UNITE_CHARGE.SPELLNO,D_UNITE_CHARGE.CUSTOMNO,D_UNITE_CHARGE.UNITENAME,D_UNITE_CHARGE.OWNERID,D_UNITE_CHARGE.AMOUNT,D_UNITE_CHARGE.STROKENO,D_UNITE_CHARGE.EXECOFFICEID from D_UNITE_CHARGE WHERE UNITECODE=:UNITECODE";
            QueryParameterCollection param = new QueryParameterCollection(2);
            param.Add(":UNITECODE",KeyValue[0]);
            param.Add(":CODENO",KeyValue[1]);
            UniteChargeData _ds = new UniteChargeData();
            data.ExecuteDataset(strSQL,param,_ds,"D_UNITE_CHARGE");
            return _ds;
        }
        catch(Exception exp)
        {
            throw new LogonException(exp.Message,exp);
        }
    }

    /// <summary>
    /// Returns all charge lines sorted by UNITECODE, with the office name added as EXECOFFICE.
    /// </summary>
    public System.Data.DataSet FindAll()
    {
        try
        {
            // The comma join with the EXECOFFICEID = OFFICEID condition is an inner join. A line
            // whose EXECOFFICEID has no row in T_OFFICE is left out of the result.
            string strSQL=" SELECT D_UNITE_CHARGE.*, T_OFFICE.OFFICE As EXECOFFICE" 
                            + " FROM D_UNITE_CHARGE,T_OFFICE "
                            + " where D_UNITE_CHARGE.EXECOFFICEID = T_OFFICE.OFFICEID"
                            + " ORDER BY D_UNITE_CHARGE.UNITECODE";
            UniteChargeData _ds = new UniteChargeData();
            data.ExecuteDataset(strSQL, _ds, "D_UNITE_CHARGE");
            return _ds;
        }
        catch(Exception exp)
        {
            throw new LogonException(exp.Message,exp);
        }
    }

    /// <summary>
    /// Prefix search over five code and name columns. A row matches when any one of them starts
    /// with the given text.
    /// </summary>
    public System.Data.DataSet FindByCustom(object strValue)
    {
        try
        {
            string strSQL;
            UniteChargeData _ds = new UniteChargeData(); 
            strSQL="SELECT * FROM D_UNITE_CHARGE WHERE UNITECODE LIKE :STRVALUE OR SPELLNO LIKE ";
            strSQL=strSQL+":STRVALUE OR CUSTOMNO LIKE :STRVALUE OR ";
            strSQL=strSQL+" STROKENO LIKE :STRVALUE OR UNITENAME LIKE :STRVALUE";
            QueryParameterCollection param = new QueryParameterCollection(1);
            // The % wildcard goes only at the end. For example, "AB" becomes "AB%", which matches
            // "AB01" but not "XAB". A null strValue concatenates to "%", which matches every
            // non-null value.
            param.Add(":STRVALUE",strValue + "%");
            data.ExecuteDataset(strSQL,param,_ds,"D_UNITE_CHARGE");
            return _ds;
        }
        catch(Exception exp)
        {
            throw new LogonException(exp.Message,exp);
        }
    }

    #endregion
    		#region 扩展查询
		/// <summary>
		/// Methods in this region have no try/catch, so database errors reach the caller unwrapped.
		/// </summary>
		public DataSet GetDistinctUsingSubSys()
		{
			string strSQL;
			DataSet  _ds =new DataSet();
			// GROUP BY returns each USINGSUBSYS value once, for example to fill a subsystem list.
			strSQL="SELECT USINGSUBSYS FROM D_UNITE_CHARGE GROUP BY USINGSUBSYS";
			_ds = data.ExecuteDataset(strSQL,"D_UNITE_CHARGE");
			return _ds;
		}
		/// <summary>
		/// Returns every priced item of one group for a subsystem. Lines whose UNITETYPE is '药品费'
		/// are joined to T_CODEX by LEECHDOMNO, and lines whose UNITETYPE is '检治费' are joined to
		/// D_SUMMARY_INFO by ITEMID. Lines of any other UNITETYPE are not returned.
		/// </summary>
		public DataSet GetUnionInfo(string uniteCode,string UsingSubSys)
		{
			string strSQL;
			QueryParameterCollection param =null;
			DataSet  _ds =new DataSet();
			// Both branches yield the same column order, so UNION can stack them. CHARGE is the
			// unit price times AMOUNT: for example, a price of 2.50 and an amount of 4 give 10.00.
			// The D_SUMMARY_INFO branch has no specs column, so it returns ' ' as SPECS. It casts
			// ESPECIALCHECK to CHAR(12) to stand opposite MEDICARETYPE. UNION also drops rows that
			// are identical in every column.
			strSQL="SELECT D_UNITE_CHARGE.UNITECODE,D_UNITE_CHARGE.UNITENAME," + 
					" D_UNITE_CHARGE.UNITETYPE,D_UNITE_CHARGE.EXECOFFICEID,T_OFFICE.OFFICE AS EXECOFFICE," +						
					" T_CODEX.LEECHDOMNO AS CODENO,T_CODEX.LEECHDOMCLASS AS SUMMARY," + 
					" T_CODEX.LEECHDOMNAME AS CHARGEITEM,T_CODEX.UNIT,T_CODEX.RETAILPRICE AS UNITPRICE, D_UNITE_CHARGE.AMOUNT AS AMOUNT ," + 
					" T_CODEX.RETAILPRICE*D_UNITE_CHARGE.AMOUNT AS CHARGE,T_CODEX.MEDICARETYPE AS ESPECIALCHECK, " +
					" T_CODEX.SPECS,D_UNITE_CHARGE.UNITETYPE FROM T_CODEX,D_UNITE_CHARGE,T_OFFICE WHERE" +
					" T_CODEX.LEECHDOMNO=D_UNITE_CHARGE.CODENO AND UNITETYPE='药品费' AND" +
					" D_UNITE_CHARGE.UNITECODE=:UNITECODE" +
					" AND (USINGSUBSYS='全部' OR USINGSUBSYS=:USINGSUBSYS) " +
					" AND T_OFFICE.OFFICEID=D_UNITE_CHARGE.EXECOFFICEID" +
					" UNION " +
					" SELECT D_UNITE_CHARGE.UNITECODE,D_UNITE_CHARGE.UNITENAME," + 
					" D_UNITE_CHARGE.UNITETYPE,D_UNITE_CHARGE.EXECOFFICEID,T_OFFICE.OFFICE AS EXECOFFICE,"+
					" D_SUMMARY_INFO.ITEMID AS CODENO,D_SUMMARY_INFO.SUMMARY," + 
					" D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT, D_SUMMARY_INFO.UNITPRICE,D_UNITE_CHARGE.AMOUNT," + 
					" D_UNITE_CHARGE.AMOUNT*D_SUMMARY_INFO.UNITPRICE AS CHARGE, CAST(D_SUMMARY_INFO.ESPECIALCHECK AS CHAR(12)) AS ESPECIALCHECK, " +
					" ' ' AS SPECS,D_UNITE_CHARGE.UNITETYPE" +
					" FROM D_SUMMARY_INFO,D_UNITE_CHARGE,T_OFFICE WHERE D_SUMMARY_INFO.ITEMID=D_UNITE_CHARGE.CODENO" +
					"  AND UNITETYPE='检治费' AND D_UNITE_CHARGE.UNITECODE=:UNITECODE" +
					" AND (USINGSUBSYS='全部' OR USINGSUBSYS=:USINGSUBSYS)"+
					" AND T_OFFICE.OFFICEID=D_UNITE_CHARGE.EXECOFFICEID ";
			// Lines whose USINGSUBSYS is '全部' match any subsystem, as well as lines equal to the
			// given value.
			param = new QueryParameterCollection(2);		
			param.Add(":UNITECODE",uniteCode);
			param.Add(":USINGSUBSYS",UsingSubSys);
			data.ExecuteDataset(strSQL,param,_ds,"D_UNITE_CHARGE"); 
			return _ds;	
		}
		/// <summary>
		/// Does the same as the two-argument overload without the UNITECODE filter, so it returns
		/// the items of every group usable in the subsystem.
		/// </summary>
		public DataSet   GetUnionInfo(string UsingSubSys)
		{			
			string strSQL;
			DataSet  _ds =new DataSet();
			QueryParameterCollection param =null;
			strSQL="SELECT D_UNITE_CHARGE.UNITECODE,D_UNITE_CHARGE.UNITENAME," + 
					" D_UNITE_CHARGE.UNITETYPE,D_UNITE_CHARGE.EXECOFFICEID,T_OFFICE.OFFICE AS EXECOFFICE," +						
					" T_CODEX.LEECHDOMNO AS CODENO,T_CODEX.LEECHDOMCLASS AS SUMMARY," + 
					" T_CODEX.LEECHDOMNAME AS CHARGEITEM,T_CODEX.UNIT,T_CODEX.RETAILPRICE AS UNITPRICE, D_UNITE_CHARGE.AMOUNT AS AMOUNT ," + 
					" T_CODEX.RETAILPRICE*D_UNITE_CHARGE.AMOUNT AS CHARGE,T_CODEX.MEDICARETYPE AS ESPECIALCHECK, " +
					" T_CODEX.SPECS,D_UNITE_CHARGE.UNITETYPE FROM T_CODEX,D_UNITE_CHARGE,T_OFFICE WHERE" +
					" T_CODEX.LEECHDOMNO=D_UNITE_CHARGE.CODENO AND UNITETYPE='药品费'" +
					" AND (USINGSUBSYS='全部' OR USINGSUBSYS=:USINGSUBSYS)" +
					" AND T_OFFICE.OFFICEID=D_UNITE_CHARGE.EXECOFFICEID" +
					" UNION " +
					" SELECT D_UNITE_CHARGE.UNITECODE,D_UNITE_CHARGE.UNITENAME," + 
					" D_UNITE_CHARGE.UNITETYPE,D_UNITE_CHARGE.EXECOFFICEID,T_OFFICE.OFFICE AS EXECOFFICE,"+
					" D_SUMMARY_INFO.ITEMID AS CODENO,D_SUMMARY_INFO.SUMMARY," + 
					" D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT, D_SUMMARY_INFO.UNITPRICE,D_UNITE_CHARGE.AMOUNT," + 
					" D_UNITE_CHARGE.AMOUNT*D_SUMMARY_INFO.UNITPRICE AS CHARGE, CAST(D_SUMMARY_INFO.ESPECIALCHECK AS CHAR(12)) AS ESPECIALCHECK, " +
					" ' ' AS SPECS,D_UNITE_CHARGE.UNITETYPE" +
					" FROM D_SUMMARY_INFO,D_UNITE_CHARGE,T_OFFICE WHERE D_SUMMARY_INFO.ITEMID=D_UNITE_CHARGE.CODENO" +
					"  AND UNITETYPE='检治费' "+
					" AND (USINGSUBSYS='全部' OR USINGSUBSYS=:USINGSUBSYS)"+
					" AND T_OFFICE.OFFICEID=D_UNITE_CHARGE.EXECOFFICEID ";
			param = new QueryParameterCollection(1);
			param.Add(":USINGSUBSYS",UsingSubSys);			
			data.ExecuteDataset(strSQL,param,_ds,"D_UNITE_CHARGE"); 
			return _ds;
		}
		/// <summary>
		/// Returns the items of every group with no subsystem filter. Unlike the other overloads,
		/// the first branch selects UNITETYPE only once, at the end.
		/// </summary>
		public DataSet   GetUnionInfo()
		{			
			string strSQL;
			DataSet  _ds =new DataSet();
			strSQL="SELECT D_UNITE_CHARGE.UNITECODE,D_UNITE_CHARGE.UNITENAME," + 
					" D_UNITE_CHARGE.EXECOFFICEID,T_OFFICE.OFFICE AS EXECOFFICE," +						
					" T_CODEX.LEECHDOMNO AS CODENO,T_CODEX.LEECHDOMCLASS AS SUMMARY," + 
					" T_CODEX.LEECHDOMNAME AS CHARGEITEM,T_CODEX.UNIT,T_CODEX.RETAILPRICE AS UNITPRICE, D_UNITE_CHARGE.AMOUNT AS AMOUNT ," + 
					" T_CODEX.RETAILPRICE*D_UNITE_CHARGE.AMOUNT AS CHARGE,T_CODEX.MEDICARETYPE AS ESPECIALCHECK, " +
					" T_CODEX.SPECS,D_UNITE_CHARGE.UNITETYPE FROM T_CODEX,D_UNITE_CHARGE,T_OFFICE WHERE" +
					" T_CODEX.LEECHDOMNO=D_UNITE_CHARGE.CODENO AND UNITETYPE='药品费'" +
					" AND T_OFFICE.OFFICEID=D_UNITE_CHARGE.EXECOFFICEID" +
					" UNION " +
					" SELECT D_UNITE_CHARGE.UNITECODE,D_UNITE_CHARGE.UNITENAME," + 
					" D_UNITE_CHARGE.EXECOFFICEID,T_OFFICE.OFFICE AS EXECOFFICE,"+
					" D_SUMMARY_INFO.ITEMID AS CODENO,D_SUMMARY_INFO.SUMMARY," + 
					" D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT, D_SUMMARY_INFO.UNITPRICE,D_UNITE_CHARGE.AMOUNT," + 
					" D_UNITE_CHARGE.AMOUNT*D_SUMMARY_INFO.UNITPRICE AS CHARGE, CAST(D_SUMMARY_INFO.ESPECIALCHECK AS CHAR(12)) AS ESPECIALCHECK, " +
					" ' ' AS SPECS,D_UNITE_CHARGE.UNITETYPE " +
					" FROM D_SUMMARY_INFO,D_UNITE_CHARGE,T_OFFICE WHERE D_SUMMARY_INFO.ITEMID=D_UNITE_CHARGE.CODENO" +
					"  AND UNITETYPE='检治费' "+
					" AND T_OFFICE.OFFICEID=D_UNITE_CHARGE.EXECOFFICEID ";			
			data.ExecuteDataset(strSQL,_ds,"D_UNITE_CHARGE"); 
			return _ds;
		}
		/// <summary>
		/// Lists the header columns of the groups usable in a subsystem, with the office name as
		/// EXECOFFICE. DISTINCT folds a group's several CODENO lines into one row when their other
		/// selected columns agree.
		/// </summary>
		public DataSet GetDistinctUniteCode(string UsingSubSys)
		{
			string strSQL;
			QueryParameterCollection param;
			DataSet _ds =new DataSet();
			// Aliases A and B name D_UNITE_CHARGE and T_OFFICE. Lines without a matching office
			// are dropped by the join.
			strSQL="SELECT  DISTINCT A.UNITECODE,A.UNITENAME,A.SPELLNO,A.CUSTOMNO,"+
					" A.STROKENO,A.OWNERID,A.USINGSUBSYS,A.EXECOFFICEID,B.OFFICE AS EXECOFFICE,A.UNITETYPE "+
					" FROM D_UNITE_CHARGE A,T_OFFICE B WHERE (A.USINGSUBSYS='全部' OR A.USINGSUBSYS=:USINGSUBSYS) AND B.OFFICEID=A.EXECOFFICEID";

			param = new QueryParameterCollection(1);
			param.Add(":USINGSUBSYS",UsingSubSys);	
			data.ExecuteDataset(strSQL,param,_ds,"D_UNITE_CHARGE");
			return _ds;
		}
		
		//该方法用于页面DISTINCT查询
		public DataSet GetDistinctUniteCodeUI(string UsingSubSys)
		{
			string strSQL;
			QueryParameterCollection param;
			DataSet _ds =new DataSet();
			// Only UNITENAME, USINGSUBSYS and UNITECODE are selected, so DISTINCT gives one row
			// for each such combination. The T_OFFICE join adds no columns; it only drops lines
			// whose EXECOFFICEID has no office.
			strSQL= " SELECT DISTINCT D_UNITE_CHARGE.UNITENAME,D_UNITE_CHARGE.USINGSUBSYS,D_UNITE_CHARGE.UNITECODE" +
				    " FROM D_UNITE_CHARGE,T_OFFICE WHERE (D_UNITE_CHARGE.USINGSUBSYS='全部' OR D_UNITE_CHARGE.USINGSUBSYS=:USINGSUBSYS)" +
					" and T_OFFICE.OFFICEID=D_UNITE_CHARGE.EXECOFFICEID";
			param = new QueryParameterCollection(1);
			param.Add(":USINGSUBSYS",UsingSubSys);	

			data.ExecuteDataset(strSQL,param,_ds,"D_UNITE_CHARGE");
			return _ds;
		}

		/// <summary>
		/// Searches within a subsystem for groups whose code, spell, custom, stroke or name columns
		/// contain strCode anywhere. A null strCode throws a NullReferenceException before the
		/// query runs.
		/// </summary>
		public DataSet GetDistinctUniteCode(string strCode,string UsingSubSys)
		{
			string strSQL;
			QueryParameterCollection param;
			DataSet _ds =new DataSet();
			strSQL="SELECT DISTINCT UNITECODE,UNITENAME,SPELLNO,CUSTOMNO,"+
				"	STROKENO,OWNERID,USINGSUBSYS,EXECOFFICEID,UNITETYPE  FROM D_UNITE_CHARGE WHERE " + 
				" (USINGSUBSYS='全部' OR USINGSUBSYS=:USINGSUBSYS) AND" +
				" (UNITECODE LIKE :STRVALUE OR SPELLNO LIKE :STRVALUE OR CUSTOMNO LIKE :STRVALUE" +
				" OR STROKENO LIKE :STRVALUE OR UNITENAME LIKE :STRVALUE OR UNITECODE LIKE :strvalueToLower" +
				" OR SPELLNO LIKE :strvalueToLower OR CUSTOMNO LIKE :strvalueToLower" +
				" OR STROKENO LIKE :strvalueToLower OR UNITENAME LIKE :strvalueToLower)";

			param = new QueryParameterCollection(2);
			param.Add(":USINGSUBSYS",UsingSubSys);
			// The text is tried in upper and in lower case. For example, "ab" gives "%AB%" and
			// "%ab%", so it matches "XAB1" and "xab1" but not "xAb1".
			param.Add(":STRVALUE","%" + strCode.ToUpper() + "%");			
			param.Add(":strvalueToLower","%" + strCode.ToLower() + "%");			
			// This overload is given no table name, unlike the other queries here.
			data.ExecuteDataset(strSQL,param,_ds);
			return _ds;
		}
		        //为了不影响之前调用所有剂量组查询的方法，重新写了一个。
		public DataSet GetDistinctUniteCodeByOperatorID(string UsingSubSys,string strOperatorID)
		{
			string strSQL;
			QueryParameterCollection param;
			DataSet _ds =new DataSet();
			// Adds an owner filter to the subsystem listing. Lines whose OWNERID is '全部' are
			// visible to every operator, and other lines only to the operator whose ID equals
			// OWNERID.
			strSQL="SELECT DISTINCT A.UNITECODE,A.UNITENAME,A.SPELLNO,A.CUSTOMNO,"+
				"	A.STROKENO,A.OWNERID,A.USINGSUBSYS,A.EXECOFFICEID,B.OFFICE AS EXECOFFICE,A.UNITETYPE"+
				"	FROM D_UNITE_CHARGE A ,T_OFFICE B WHERE (USINGSUBSYS='全部' OR USINGSUBSYS=:USINGSUBSYS)" +
				"	AND (OWNERID='全部' OR OWNERID=:OWNERID) "+
				"	AND A.EXECOFFICEID=B.OFFICEID ";
			
			param = new QueryParameterCollection(1);
			param.Add(":USINGSUBSYS",UsingSubSys);
			param.Add(":OWNERID",strOperatorID);			
			data.ExecuteDataset(strSQL,param,_ds,"D_UNITE_CHARGE");
			return _ds;
		}
		        //为了不影响之前调用所有剂量组查询的方法，重新写了一个。
		public DataSet GetDistinctUniteCode(string strCode,string UsingSubSys,string strOperatorID)
		{
			string strSQL;
			QueryParameterCollection param;
			DataSet _ds =new DataSet();
			// Combines the subsystem filter, the owner filter and the two-case contains search on
			// the same five columns. As in the other search overload, no office name is joined in.
			strSQL="SELECT DISTINCT UNITECODE,UNITENAME,SPELLNO,CUSTOMNO,"+
				"	STROKENO,OWNERID,USINGSUBSYS,EXECOFFICEID,UNITETYPE FROM D_UNITE_CHARGE WHERE " + 
				"	(USINGSUBSYS='全部' OR USINGSUBSYS=:USINGSUBSYS) AND (OWNERID='全部' OR OWNERID=:OWNERID) AND" +
				"	(UNITECODE LIKE :STRVALUE OR SPELLNO LIKE :STRVALUE OR CUSTOMNO LIKE :STRVALUE" +
				"	OR STROKENO LIKE :STRVALUE OR UNITENAME LIKE :STRVALUE OR UNITECODE LIKE :strvalueToLower" +
				"	OR SPELLNO LIKE :strvalueToLower OR CUSTOMNO LIKE :strvalueToLower" +
				"	OR STROKENO LIKE :strvalueToLower OR UNITENAME LIKE :strvalueToLower)";


			param = new QueryParameterCollection(2);
			param.Add(":USINGSUBSYS",UsingSubSys);
			// As above, "ab" is sent as "%AB%" and "%ab%". A null strCode throws before data is
			// called.
			param.Add(":STRVALUE","%" + strCode.ToUpper() + "%");	
			param.Add(":strvalueToLower","%" + strCode.ToLower() + "%");		
			param.Add(":OWNERID",strOperatorID);
			data.ExecuteDataset(strSQL,param,_ds);
			return _ds;
		}
		#endregion
}
}
