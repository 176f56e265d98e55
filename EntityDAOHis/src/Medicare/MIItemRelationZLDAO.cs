/*
 * Reads and writes rows of the I_ITEMRELATIONZL table, which pairs an ITEMIDHIS code with an
 * ITEMIDMED code per MEDICARETYPE, through the IDataAccess given to the constructor. The write
 * methods take a DataSet holding a table named I_ITEMRELATIONZL and run one parameterized
 * statement per row, each ParamField pairing a SQL placeholder with a column name. updateEntity
 * chooses INSERT, UPDATE or DELETE from each changed row's state. The query methods fill a new
 * DataSet under the table name I_ITEMRELATIONZL, several joined to D_SUMMARY_INFO or YB_ZL_INFO,
 * while the ImportNewData overloads seed relation rows from D_SUMMARY_INFO entirely in SQL. Every
 * non-constructor method rethrows any failure as a LogonException that keeps the original message
 * and inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Medicare;
namespace EntityDAO.His.Medicare
{
/// <summary>
/// Keeps no state besides the data-access object, so calls need no particular order; after the
/// parameterless constructor that object is null, and any method that reaches a database call then
/// fails with a LogonException wrapping the null dereference.
/// </summary>
public class MIItemRelationZLDAO:Sylatro.Framework.IEntityDAO
{
	/// <summary>
	/// Set only by the second constructor and used by every method for all database work.
	/// </summary>
	private IDataAccess data;
	public MIItemRelationZLDAO(){}
	public MIItemRelationZLDAO( IDataAccess data)
	{
		this.data = data;
	}
/// <summary>
/// Inserts every row of the I_ITEMRELATIONZL table whatever its RowState, reusing one statement for
/// all rows; if the DataSet has no table of that name the lookup yields null, the loop fails, and
/// the caller gets a LogonException.
/// </summary>
public void insertEntity(DataSet entityData)
{
	try
{
	   SqlStruct ss = new SqlStruct();
	  ss.SqlString = @"INSERT INTO I_ITEMRELATIONZL (MEDICARETYPE,ITEMIDHIS,ITEMIDMED,OPID,IMPORTDT,TRANDT,PRE1,PRE2,PRE3) values (@MEDICARETYPE,@ITEMIDHIS,@ITEMIDMED,@OPID,@IMPORTDT,@TRANDT,@PRE1,@PRE2,@PRE3)";
	  ss.ParamFields = new ParamField[]{
	   new ParamField("@MEDICARETYPE","MEDICARETYPE"),
			  new ParamField("@ITEMIDHIS","ITEMIDHIS"),
			  new ParamField("@ITEMIDMED","ITEMIDMED"),
			  new ParamField("@OPID","OPID"),
			  new ParamField("@IMPORTDT","IMPORTDT"),
			  new ParamField("@TRANDT","TRANDT"),
			  new ParamField("@PRE1","PRE1"),
			  new ParamField("@PRE2","PRE2"),
			  new ParamField("@PRE3","PRE3")
	  };
	 
	foreach(DataRow row in entityData.Tables["I_ITEMRELATIONZL"].Rows)
	{ 
		data.ExecuteNonQuery(row,ss);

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
	  // GetChanges returns null when no row was added, modified or deleted, so the method returns
	  // without touching the database.
	  if(entityData.GetChanges()==null)
		return ;

	   // One SqlStruct serves all rows; each case below sets both SqlString and ParamFields before
	   // executing, so no row runs with the previous row's statement.
	   SqlStruct ss = new SqlStruct();	  
	  // Iterates a copy holding only the changed rows, so edits made to rows below stay in the
	  // copy; AcceptChanges is not called here, so the caller's DataSet keeps its row states.
	  foreach(DataRow row in entityData.GetChanges().Tables["I_ITEMRELATIONZL"].Rows)
	  {

		switch(row.RowState)
		{
			case DataRowState.Added :
{
		  ss.SqlString = @"INSERT INTO I_ITEMRELATIONZL (MEDICARETYPE,ITEMIDHIS,ITEMIDMED,OPID,IMPORTDT,TRANDT,PRE1,PRE2,PRE3) values (@MEDICARETYPE,@ITEMIDHIS,@ITEMIDMED,@OPID,@IMPORTDT,@TRANDT,@PRE1,@PRE2,@PRE3)";
		  ss.ParamFields = new ParamField[]{							new ParamField("@MEDICARETYPE","MEDICARETYPE"),
													new ParamField("@ITEMIDHIS","ITEMIDHIS"),
													new ParamField("@ITEMIDMED","ITEMIDMED"),
													new ParamField("@OPID","OPID"),
													new ParamField("@IMPORTDT","IMPORTDT"),
													new ParamField("@TRANDT","TRANDT"),
													new ParamField("@PRE1","PRE1"),
													new ParamField("@PRE2","PRE2"),
													new ParamField("@PRE3","PRE3")							 
				};
			  data.ExecuteNonQuery(row,ss);
}
				break;
			case DataRowState.Deleted :
				{
					ss.SqlString = @"DELETE FROM I_ITEMRELATIONZL WHERE MEDICARETYPE=@MEDICARETYPE AND ITEMIDHIS=@ITEMIDHIS";
					ss.ParamFields = new ParamField[]
							{
								new ParamField("@MEDICARETYPE","MEDICARETYPE"),
								new ParamField("@ITEMIDHIS","ITEMIDHIS")
							};
                    // A Deleted row has no current values to read, so rejecting its change in the
                    // copy restores the original MEDICARETYPE and ITEMIDHIS for the key
                    // parameters; the caller's row remains Deleted.
                    row.RejectChanges();
					data.ExecuteNonQuery(row,ss);
				}
				break;
			case DataRowState.Modified :
{
		  // TRANDT is stamped by the database clock instead of taken from the row, and
		  // MEDICARETYPE and ITEMIDHIS appear only in the WHERE clause, so this statement never
		  // changes them.
		  ss.SqlString = @"UPDATE I_ITEMRELATIONZL SET ITEMIDMED=@ITEMIDMED,OPID=@OPID,IMPORTDT=@IMPORTDT,TRANDT=CURRENT TIMESTAMP,PRE1=@PRE1,PRE2=@PRE2,PRE3=@PRE3 WHERE MEDICARETYPE=@MEDICARETYPE AND ITEMIDHIS=@ITEMIDHIS";
		  ss.ParamFields = new ParamField[]{
										new ParamField("@ITEMIDMED","ITEMIDMED"),
										new ParamField("@OPID","OPID"),
										new ParamField("@IMPORTDT","IMPORTDT"),
								new ParamField("@PRE1","PRE1"),
								new ParamField("@PRE2","PRE2"),
								new ParamField("@PRE3","PRE3"),
								new ParamField("@MEDICARETYPE","MEDICARETYPE"),
								new ParamField("@ITEMIDHIS","ITEMIDHIS")
				};
			  data.ExecuteNonQuery(row,ss);
}

				break;
		}
	  }
	}
catch(Exception ex)
{
throw new LogonException(ex.Message, ex);
}
}              

/// <summary>
/// Deletes by the MEDICARETYPE and ITEMIDHIS pair for every row in the table, whatever its
/// RowState, with one shared statement.
/// </summary>
public void deleteEntity(DataSet entityData)
{
	try
{
	  SqlStruct ss = new SqlStruct();	
	
	  ss.SqlString = @"DELETE FROM I_ITEMRELATIONZL WHERE MEDICARETYPE=@MEDICARETYPE AND ITEMIDHIS=@ITEMIDHIS";
	  ss.ParamFields = new ParamField[]{
										new ParamField("@MEDICARETYPE","MEDICARETYPE"),
										new ParamField("@ITEMIDHIS","ITEMIDHIS")
		 
			};

	foreach(DataRow row in entityData.Tables["I_ITEMRELATIONZL"].Rows)
	{ 
		data.ExecuteNonQuery(row,ss);

	}
}
catch(Exception ex)
{
throw new LogonException(ex.Message, ex);
}
}              

/// <summary>
/// Matches on ITEMIDHIS alone, so an item related under several MEDICARETYPE values comes back as
/// one row per type; MEDICARETYPE itself is not among the selected columns.
/// </summary>
public DataSet FindByPrimaryKey( Object strKeyValue )
{
	try
{
string stmt ;
SqlStruct ss = new SqlStruct();
EntityData.His.Medicare.MIItemRelationZLData  theData = new EntityData.His.Medicare.MIItemRelationZLData();		

	stmt = @"SELECT I_ITEMRELATIONZL.ITEMIDHIS,I_ITEMRELATIONZL.ITEMIDMED,I_ITEMRELATIONZL.OPID,I_ITEMRELATIONZL.IMPORTDT,I_ITEMRELATIONZL.TRANDT,I_ITEMRELATIONZL.PRE1,I_ITEMRELATIONZL.PRE2,I_ITEMRELATIONZL.PRE3 from I_ITEMRELATIONZL WHERE ITEMIDHIS=@ITEMIDHIS";
	QueryParameterCollection paras = new QueryParameterCollection();
	paras.Add("@ITEMIDHIS",strKeyValue);
	data.ExecuteDataset(stmt,paras,theData,"I_ITEMRELATIONZL");

   return theData;    
}
catch(Exception ex)
{
throw new LogonException(ex.Message, ex);
}
}              

/// <summary>
/// Only the first list element is used as the ITEMIDHIS value; an empty list throws before any
/// query and reaches the caller as a LogonException.
/// </summary>
public DataSet FindByPrimaryKey( System.Collections.ArrayList KeyValue)
{
	try
{
string stmt ;
SqlStruct ss = new SqlStruct();
EntityData.His.Medicare.MIItemRelationZLData  theData = new EntityData.His.Medicare.MIItemRelationZLData();		

	stmt = @"SELECT I_ITEMRELATIONZL.ITEMIDHIS,I_ITEMRELATIONZL.ITEMIDMED,I_ITEMRELATIONZL.OPID,I_ITEMRELATIONZL.IMPORTDT,I_ITEMRELATIONZL.TRANDT,I_ITEMRELATIONZL.PRE1,I_ITEMRELATIONZL.PRE2,I_ITEMRELATIONZL.PRE3 from I_ITEMRELATIONZL WHERE ITEMIDHIS=@ITEMIDHIS";
	QueryParameterCollection paras = new QueryParameterCollection();
	paras.Add("@ITEMIDHIS",KeyValue[0]);
    
	data.ExecuteDataset(stmt,paras,theData,"I_ITEMRELATIONZL");

   return theData;    
}
catch(Exception ex)
{
throw new LogonException(ex.Message, ex);
}
}              



		/// <summary>
		/// 查询所有的项目对应关系记录，并附带收费项目信息
		/// </summary>
public DataSet FindAll()
{
	try
	{
		string stmt;
		EntityData.His.Medicare.MIItemRelationZLData theData = new EntityData.His.Medicare.MIItemRelationZLData();		
		// The inner join leaves out relation rows whose ITEMIDHIS has no matching
		// D_SUMMARY_INFO.ITEMID, and ordering by ITEMIDHIS keeps each item's rows together.
		stmt = @"SELECT I_ITEMRELATIONZL.ITEMIDHIS,I_ITEMRELATIONZL.ITEMIDMED,I_ITEMRELATIONZL.OPID,I_ITEMRELATIONZL.IMPORTDT,I_ITEMRELATIONZL.TRANDT,I_ITEMRELATIONZL.PRE1,I_ITEMRELATIONZL.PRE2,I_ITEMRELATIONZL.PRE3  ,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,D_SUMMARY_INFO.UNITPRICE,D_SUMMARY_INFO.SPELLNO FROM I_ITEMRELATIONZL,D_SUMMARY_INFO  WHERE I_ITEMRELATIONZL.ITEMIDHIS=D_SUMMARY_INFO.ITEMID ORDER BY I_ITEMRELATIONZL.ITEMIDHIS";
		data.ExecuteDataset(stmt,theData,"I_ITEMRELATIONZL");
		return theData;
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary>
/// 指定医疗类别查询
/// </summary>
/// <param name="clinicType"></param>
/// <returns></returns>
public DataSet FindAll(int clinicType)
{
	try
	{
		string stmt;
		QueryParameterCollection paras;
		EntityData.His.Medicare.MIItemRelationZLData theData = new EntityData.His.Medicare.MIItemRelationZLData();		
		// Same join and order as FindAll(), narrowed by the CLINICTYPE column.
		stmt = @"SELECT I_ITEMRELATIONZL.ITEMIDHIS,I_ITEMRELATIONZL.ITEMIDMED,I_ITEMRELATIONZL.OPID,I_ITEMRELATIONZL.IMPORTDT,I_ITEMRELATIONZL.TRANDT,I_ITEMRELATIONZL.PRE1,I_ITEMRELATIONZL.PRE2,I_ITEMRELATIONZL.PRE3  ,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,D_SUMMARY_INFO.UNITPRICE,D_SUMMARY_INFO.SPELLNO FROM I_ITEMRELATIONZL,D_SUMMARY_INFO  WHERE I_ITEMRELATIONZL.ITEMIDHIS=D_SUMMARY_INFO.ITEMID AND I_ITEMRELATIONZL.CLINICTYPE=@CLINICTYPE ORDER BY I_ITEMRELATIONZL.ITEMIDHIS";
		paras = new QueryParameterCollection();
		paras.Add("@CLINICTYPE",clinicType);
		data.ExecuteDataset(stmt,paras,theData,"I_ITEMRELATIONZL");
		return theData;
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary>
/// 获取对应的医保项目编码
/// </summary>
/// <param name="itemid"></param>
/// <returns></returns>
public string GetItemID(string itemid)
{
	try
		{
			string stmt;
			SqlStruct ss = new SqlStruct();
			QueryParameterCollection paras;
			DataSet theData = new DataSet();
			stmt=@"SELECT ITEMIDMED FROM I_ITEMRELATIONZL WHERE ITEMIDHIS=@ITEMIDHIS";
			paras = new QueryParameterCollection();
			paras.Add("@ITEMIDHIS",itemid);
			data.ExecuteDataset(stmt,paras,theData,"I_ITEMRELATIONZL");
			// No match raises an exception that the catch below wraps, so callers see a
			// LogonException whose message ends with the requested itemid; with several matches,
			// such as one per MEDICARETYPE, the first row the database returns is used.
			if(theData.Tables[0].Rows.Count<1)
				throw new Exception("未检测到检治项目对应关系信息:"+itemid);
			return theData.Tables[0].Rows[0]["ITEMIDMED"].ToString();
		}
		catch(Exception ex)
		{
			throw new LogonException(ex.Message, ex);
		}
}
/// <summary>
/// 指定医疗类别获取对应的医保项目编码
/// </summary>
/// <param name="itemid"></param>
/// <returns></returns>
public string GetItemID(string itemid,int clinicType)
{
	try
	{
		string stmt;
		SqlStruct ss = new SqlStruct();
		QueryParameterCollection paras;
		DataSet theData = new DataSet();
		stmt=@"SELECT ITEMIDMED FROM I_ITEMRELATIONZL WHERE ITEMIDHIS=@ITEMIDHIS AND CLINICTYPE=@CLINICTYPE";
		paras = new QueryParameterCollection();
		paras.Add("@ITEMIDHIS",itemid);
		paras.Add("@CLINICTYPE",clinicType);
		data.ExecuteDataset(stmt,paras,theData,"I_ITEMRELATIONZL");
		// Same not-found and first-row rules as GetItemID(string), with the lookup narrowed by
		// CLINICTYPE.
		if(theData.Tables[0].Rows.Count<1)
			throw new Exception("未检测到检治项目对应关系信息:"+itemid);
		return theData.Tables[0].Rows[0]["ITEMIDMED"].ToString();
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary>
/// 从D_SUMMARY_INFO中导入新增记录到I_ITEMRELATIONZL表中
/// </summary>
public void ImportNewData()
{
	try
	{
		string stmt;
		SqlStruct ss = new SqlStruct();
		
		// Adds one relation row per D_SUMMARY_INFO item whose ITEMID is absent from
		// I_ITEMRELATIONZL under any MEDICARETYPE, supplying no MEDICARETYPE or ITEMIDMED; PRE1 is
		// '3' when SUMMARY equals the CASE literal, else '2'. Re-running inserts nothing for items
		// already present.
		stmt=@" INSERT INTO I_ITEMRELATIONZL (ITEMIDHIS,IMPORTDT,PRE1) 
 SELECT ITEMID,CURRENT TIMESTAMP,CASE SUMMARY WHEN '床位费' THEN '3' ELSE '2' END 
 FROM D_SUMMARY_INFO 
 WHERE NOT EXISTS( 
 SELECT ITEMIDHIS 
 FROM I_ITEMRELATIONZL 
 WHERE I_ITEMRELATIONZL.ITEMIDHIS=D_SUMMARY_INFO.ITEMID
 ) ";
		data.ExecuteNonQuery(stmt);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}
public DataSet FindByItemIDMed(int medicareType,string itemidHis)
{
	try
	{
		string stmt ;
		SqlStruct ss = new SqlStruct();
		EntityData.His.Medicare.MIItemRelationZLData  theData = new EntityData.His.Medicare.MIItemRelationZLData();		
		// Filters on the MEDICARETYPE and ITEMIDHIS pair that updateEntity and deleteEntity use as
		// the record key, returning every column.
		stmt=@" SELECT * FROM I_ITEMRELATIONZL A 
 WHERE A.MEDICARETYPE=@MEDICARETYPE AND A.ITEMIDHIS=@ITEMIDHIS ";
		QueryParameterCollection paras = new QueryParameterCollection();
		paras.Add("@MEDICARETYPE",medicareType);
		paras.Add("@ITEMIDHIS",itemidHis);
		data.ExecuteDataset(stmt,paras,theData,"I_ITEMRELATIONZL");
		return theData;    
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}
public DataSet FindByItemIDMedAllInfo(int medicareType,string itemidHis)
{
	try
	{
		string stmt ;
		SqlStruct ss = new SqlStruct();
		EntityData.His.Medicare.MIItemRelationZLData  theData = new EntityData.His.Medicare.MIItemRelationZLData();		
		// Joins YB_ZL_INFO where XMBM equals ITEMIDMED under the same MEDICARETYPE; a relation
		// whose ITEMIDMED is still unset, as ImportNewData leaves it, yields no row.
		stmt=@" SELECT * FROM I_ITEMRELATIONZL A,YB_ZL_INFO B 
 WHERE A.ITEMIDMED=B.XMBM 
 AND A.MEDICARETYPE=B.MEDICARETYPE
 AND A.MEDICARETYPE=@MEDICARETYPE 
 AND A.ITEMIDHIS=@ITEMIDHIS ";
		QueryParameterCollection paras = new QueryParameterCollection();
		paras.Add("@MEDICARETYPE",medicareType);
		paras.Add("@ITEMIDHIS",itemidHis);
		data.ExecuteDataset(stmt,paras,theData,"I_ITEMRELATIONZL");
		return theData;    
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}
/// <summary>
/// 根据医保类别查询对对应数据
/// </summary>
/// <param name="medicareType"></param>
/// <returns></returns>
public DataSet FindMedInfoByType(int medicareType)
{
	try
	{
		string stmt;
		DataSet theData = new DataSet();		
		// Only items with D_SUMMARY_INFO.STOPFLAG = 0 are returned; columns are renamed to
		// TRADENAME, RETAILPRICE and PYZJM and an empty SPECS column is added, so callers read
		// those names.
		stmt=@" SELECT I_ITEMRELATIONZL.MEDICARETYPE,I_ITEMRELATIONZL.ITEMIDHIS,I_ITEMRELATIONZL.ITEMIDMED,I_ITEMRELATIONZL.OPID,I_ITEMRELATIONZL.IMPORTDT,I_ITEMRELATIONZL.TRANDT,I_ITEMRELATIONZL.PRE1,I_ITEMRELATIONZL.PRE2,I_ITEMRELATIONZL.PRE3  ,D_SUMMARY_INFO.CHARGEITEM AS TRADENAME,D_SUMMARY_INFO.UNIT ,'' AS SPECS,D_SUMMARY_INFO.UNITPRICE AS RETAILPRICE,D_SUMMARY_INFO.SPELLNO AS PYZJM FROM I_ITEMRELATIONZL,D_SUMMARY_INFO  WHERE I_ITEMRELATIONZL.MEDICARETYPE=@MEDICARETYPE AND I_ITEMRELATIONZL.ITEMIDHIS=D_SUMMARY_INFO.ITEMID and D_SUMMARY_INFO.STOPFLAG = 0  ORDER BY I_ITEMRELATIONZL.ITEMIDHIS "; 

		QueryParameterCollection paras = new QueryParameterCollection();
		paras.Add("@MEDICARETYPE",medicareType);
		data.ExecuteDataset(stmt,paras,theData,"I_ITEMRELATIONZL");
		return theData;    
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

/// <summary>
/// 指定医保类别从D_SUMMARY_INFO中导入新增记录到I_ITEMRELATIONZL表中
/// </summary>
public void ImportNewData(int medicareType)
{
	try
	{
		string stmt;
		SqlStruct ss = new SqlStruct();
		
		// The integer is written into the SQL text twice, as the inserted constant and inside the
		// NOT EXISTS filter, so existence is checked per type: with item 1001 related only under
		// type 1, ImportNewData(2) inserts a type-2 row for it, while the parameterless overload
		// inserts nothing for it.
		stmt=@" INSERT INTO I_ITEMRELATIONZL (MEDICARETYPE,ITEMIDHIS,IMPORTDT,PRE1) 
 SELECT "+medicareType+@", ITEMID,CURRENT TIMESTAMP,CASE SUMMARY WHEN '床位费' THEN '3' ELSE '2' END 
 FROM D_SUMMARY_INFO 
 WHERE NOT EXISTS( 
 SELECT ITEMIDHIS 
 FROM I_ITEMRELATIONZL 
 WHERE MEDICARETYPE="+medicareType+@" AND I_ITEMRELATIONZL.ITEMIDHIS=D_SUMMARY_INFO.ITEMID
 ) ";
		data.ExecuteNonQuery(stmt);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}

		/// <summary>
		/// 指定医保类别查询所有项目对应关系及医保项目信息
		/// </summary>
		/// <returns>对应关系数据集，表名为I_ITEMRELATIONZL</returns>
		public DataSet FinAllRelation(int medicareType)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				DataSet theData = new DataSet();		
				// Three-way inner join, so only relations whose ITEMIDMED exists in YB_ZL_INFO
				// under the same MEDICARETYPE appear; rows for one ITEMIDHIS are ordered by REMARK
				// descending, and CHARGEITEM comes back twice, plain and as TRADENAME.
				string stmt = @"SELECT CHARGEITEM,XMMC,XMBM,YB_ZL_INFO.REMARK,I_ITEMRELATIONZL.MEDICARETYPE,I_ITEMRELATIONZL.ITEMIDHIS,I_ITEMRELATIONZL.ITEMIDMED,I_ITEMRELATIONZL.OPID,I_ITEMRELATIONZL.IMPORTDT,I_ITEMRELATIONZL.TRANDT,I_ITEMRELATIONZL.PRE1,I_ITEMRELATIONZL.PRE2,I_ITEMRELATIONZL.PRE3  ,D_SUMMARY_INFO.CHARGEITEM AS TRADENAME,D_SUMMARY_INFO.UNIT ,'' AS SPECS,D_SUMMARY_INFO.UNITPRICE AS RETAILPRICE,D_SUMMARY_INFO.SPELLNO AS PYZJM  FROM I_ITEMRELATIONZL,D_SUMMARY_INFO ,YB_ZL_INFO  WHERE I_ITEMRELATIONZL.MEDICARETYPE=@MEDICARETYPE AND I_ITEMRELATIONZL.ITEMIDHIS=D_SUMMARY_INFO.ITEMID  and I_ITEMRELATIONZL.ITEMIDMED = YB_ZL_INFO.XMBM and YB_ZL_INFO.MEDICARETYPE=I_ITEMRELATIONZL.MEDICARETYPE  ORDER BY I_ITEMRELATIONZL.ITEMIDHIS,YB_ZL_INFO.REMARK desc "; 
                
				QueryParameterCollection paras = new QueryParameterCollection();
				paras.Add("@MEDICARETYPE",medicareType);
				data.ExecuteDataset(stmt,paras,theData,"I_ITEMRELATIONZL");
				return theData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
/// <summary>
/// Sets only PRE3 on the record matching the HIS code, medicare code and medicare type, the type
/// arriving here as a string; when nothing matches, no row changes.
/// </summary>
public void UpdateAuditingState(string medicareType,string hisNo,string nhNo,string auditingState)
{
	try
	{
	 
			string stmtLoc;
			stmtLoc=@"UPDATE I_ITEMRELATIONZL SET PRE3 = @PRE3 WHERE ITEMIDHIS = @ITEMIDHIS AND ITEMIDMED = @ITEMIDMED AND MEDICARETYPE = @MEDICARETYPE";
			QueryParameterCollection pp=new  QueryParameterCollection();
			pp.Add("@PRE3",auditingState);
			pp.Add("@ITEMIDHIS",hisNo);
			pp.Add("@ITEMIDMED",nhNo);
			pp.Add("@MEDICARETYPE",medicareType);
            int count = data.ExecuteNonQuery(stmtLoc, pp);
	}
	catch(Exception ex)
	{
		throw new LogonException(ex.Message, ex);
	}
}
}
}
