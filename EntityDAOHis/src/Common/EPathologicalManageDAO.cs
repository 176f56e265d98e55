/*
 * Reads and writes rows of the E_PATHOLOGICALMANAGE table through the IDataAccess given at
 * construction. Insert, delete and change-set update each build a SqlStruct of parameterized SQL
 * and run it once per DataRow, and a zero affected-row count counts as failure. Lookups fill an
 * EPathologicalManageData either by case number or by a three-part key. The two
 * QueryPathologicalLoanInfo overloads join records to first-page, stay, patient and user tables by
 * operation type, and the second also drops duplicate rows. MaxID proposes the next
 * OPERATECHECKNO, LendAndReturnRecord appends a caller's filter that CASTDATE rewrites for Oracle,
 * and every failure inside a try leaves as a LogonException wrapping the original exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

///This code  should  be used  as EPathologicalManage DAO
namespace EntityDAO.His.Common
{
	/// <summary>
	/// Implements IEntityDAO over one table and holds no state beyond the data-access object, so
	/// each call builds its SQL afresh.
	/// </summary>
	public class EPathologicalManageDAO:IEntityDAO
	{
	  	/// <summary>
	  	/// Set only by the IDataAccess constructor. With the parameterless constructor it stays
	  	/// null, so each database call fails: inside a try as a LogonException, and in
	  	/// LendAndReturnRecord, whose DatabaseType check sits before its try, as a bare
	  	/// NullReferenceException.
	  	/// </summary>
	  	private IDataAccess data;
	  	/// <summary>
	  	/// Leaves data unset, so the instance cannot run any statement.
	  	/// </summary>
	  	public EPathologicalManageDAO()
		{		
		}
	   /// <summary>
	   /// Stores the data-access object used for every statement; it is not checked for null here.
	   /// </summary>
	   public EPathologicalManageDAO(IDataAccess data)
	   {
		    this.data = data;
	     }
	
		/// <summary>
		/// Inserts every row of entityData's E_PATHOLOGICALMANAGE table with one INSERT per row,
		/// whatever the row's RowState. updateEntity, by contrast, inserts only rows whose state is
		/// Added.
		/// </summary>
		public void  insertEntity( DataSet entityData )
		{
				try
				{
				SqlStruct sql = new SqlStruct();  
				
				// The twenty placeholders follow the column list in the same order. Adding a
				// column means adding it to both lists and to ParamFields below.
				sql.SqlString = @"INSERT INTO E_PATHOLOGICALMANAGE (
	INHOSID,CURRENTINHOSMARK,CASENUMBER,LENDOPERATORID,LENDTIME,GIVEBACKOPERATOR,GIVEBACKTIME,LOSTOPERATORID,LOSTTIME,LOSTCAUSE,FINDOPERATORID,FINDTIME,
OPERATECHECKNO,OPERATETYPE,LENDPURPOSE,COPYPURPOSE,COPYOPERATORID,COPYTIME,MARK,OPERATORID) VALUES (:INHOSID,:CURRENTINHOSMARK,:CASENUMBER,:LENDOPERATORID,
:LENDTIME,:GIVEBACKOPERATOR,:GIVEBACKTIME,:LOSTOPERATORID,:LOSTTIME,:LOSTCAUSE,:FINDOPERATORID,:FINDTIME,:OPERATECHECKNO,:OPERATETYPE,:LENDPURPOSE,
:COPYPURPOSE,:COPYOPERATORID,:COPYTIME,:MARK,:OPERATORID)";
			
				// Each ParamField pairs a placeholder with a column name for the row handed to
				// ExecuteNonQuery; here the names match the columns one for one.
				sql.ParamFields = new ParamField[]{
												new ParamField(":INHOSID","INHOSID"),
												new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
												new ParamField(":CASENUMBER","CASENUMBER"),
												new ParamField(":LENDOPERATORID","LENDOPERATORID"),
												new ParamField(":LENDTIME","LENDTIME"),
												new ParamField(":GIVEBACKOPERATOR","GIVEBACKOPERATOR"),
												new ParamField(":GIVEBACKTIME","GIVEBACKTIME"),
												new ParamField(":LOSTOPERATORID","LOSTOPERATORID"),
												new ParamField(":LOSTTIME","LOSTTIME"),
												new ParamField(":LOSTCAUSE","LOSTCAUSE"),
												new ParamField(":FINDOPERATORID","FINDOPERATORID"),
												new ParamField(":FINDTIME","FINDTIME"),
												new ParamField(":OPERATECHECKNO","OPERATECHECKNO"),
												new ParamField(":OPERATETYPE","OPERATETYPE"),
												new ParamField(":LENDPURPOSE","LENDPURPOSE"),
												new ParamField(":COPYPURPOSE","COPYPURPOSE"),
												new ParamField(":COPYOPERATORID","COPYOPERATORID"),
												new ParamField(":COPYTIME","COPYTIME"),
												new ParamField(":MARK","MARK"),
												                                              
												new ParamField(":OPERATORID","OPERATORID")};
			

			    int count;
			  	// The DataTableCollection name indexer returns null when entityData has no such
			  	// table, so the loop then throws and the failure is reported as a LogonException.
			  	// An empty table inserts nothing and returns quietly.
			  	foreach(DataRow row in entityData.Tables["E_PATHOLOGICALMANAGE"].Rows)
			   	{
			   		count = data.ExecuteNonQuery(row,sql);
			   			// A zero count means the row was not written. The exception stops the
			   			// loop, and this method does not undo rows inserted in earlier iterations.
			   			if(count == 0)
						{
			   			  	throw new LogonException("记录没有新增成功！");
						} 
			   	} 
			   	
			
				}
				catch(Exception ex)
				{
					// Rewraps everything, including the LogonException raised in the loop. Callers
					// see one exception type, carrying the original message and keeping the cause
					// as the inner exception.
					throw new LogonException( ex.Message, ex );
				}
		}
	   
		/// <summary>
		/// Writes the pending changes of entityData's E_PATHOLOGICALMANAGE table according to each
		/// row's RowState: Added becomes INSERT, Deleted becomes DELETE and Modified becomes
		/// UPDATE. Rows in any other state fall through the switch untouched.
		/// </summary>
		public void  updateEntity(DataSet entityData )
		{
			try
			{
			// One SqlStruct is reused for all rows. Each case sets both SqlString and ParamFields
			// before executing, so nothing from a previous row's statement carries over.
			SqlStruct sql = new SqlStruct();
				// GetChanges returns a copy holding only changed rows, or null when there are
				// none; in that case the dereference throws and surfaces as a LogonException.
				// Because the rows are copies, entityData keeps its own RowStates, and this method
				// never calls AcceptChanges on it.
				foreach (DataRow row in entityData.GetChanges().Tables["E_PATHOLOGICALMANAGE"].Rows)
				{
		
				 switch (row.RowState)
					 {
					   case DataRowState.Added:
						// Same statement and parameters as insertEntity, so the two must be kept
						// in step.
						sql.SqlString = @"INSERT INTO E_PATHOLOGICALMANAGE (INHOSID,CURRENTINHOSMARK,CASENUMBER,LENDOPERATORID,LENDTIME,
GIVEBACKOPERATOR,GIVEBACKTIME,LOSTOPERATORID,LOSTTIME,LOSTCAUSE,FINDOPERATORID,FINDTIME,
OPERATECHECKNO,OPERATETYPE,LENDPURPOSE,COPYPURPOSE,COPYOPERATORID,COPYTIME,MARK,OPERATORID) VALUES (:INHOSID,:CURRENTINHOSMARK,:CASENUMBER,:LENDOPERATORID,
:LENDTIME,:GIVEBACKOPERATOR,:GIVEBACKTIME,:LOSTOPERATORID,:LOSTTIME,:LOSTCAUSE,:FINDOPERATORID,:FINDTIME,:OPERATECHECKNO,:OPERATETYPE,:LENDPURPOSE,
:COPYPURPOSE,:COPYOPERATORID,:COPYTIME,:MARK,:OPERATORID)";
			
				sql.ParamFields = new ParamField[]{
												new ParamField(":INHOSID","INHOSID"),
												new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
												new ParamField(":CASENUMBER","CASENUMBER"),
												new ParamField(":LENDOPERATORID","LENDOPERATORID"),
												new ParamField(":LENDTIME","LENDTIME"),
												new ParamField(":GIVEBACKOPERATOR","GIVEBACKOPERATOR"),
												new ParamField(":GIVEBACKTIME","GIVEBACKTIME"),
												new ParamField(":LOSTOPERATORID","LOSTOPERATORID"),
												new ParamField(":LOSTTIME","LOSTTIME"),
												new ParamField(":LOSTCAUSE","LOSTCAUSE"),
												new ParamField(":FINDOPERATORID","FINDOPERATORID"),
												new ParamField(":FINDTIME","FINDTIME"),
												new ParamField(":OPERATECHECKNO","OPERATECHECKNO"),
												new ParamField(":OPERATETYPE","OPERATETYPE"),
												new ParamField(":LENDPURPOSE","LENDPURPOSE"),
												new ParamField(":COPYPURPOSE","COPYPURPOSE"),
												new ParamField(":COPYOPERATORID","COPYOPERATORID"),
												new ParamField(":COPYTIME","COPYTIME"),
												new ParamField(":MARK","MARK"),
												                                              
												new ParamField(":OPERATORID","OPERATORID")};
			

			 		// A zero count raises the same not-added message that insertEntity uses.
			 		int count= data.ExecuteNonQuery(row,sql);
			  		if(count == 0)
					{
			   			throw new LogonException("记录没有新增成功！");
			  		} 
			 break;
			 
			case DataRowState.Deleted:
			// Identifies a record by all four of INHOSID, CURRENTINHOSMARK, OPERATECHECKNO and
			// OPERATETYPE.
			sql.SqlString = "DELETE E_PATHOLOGICALMANAGE WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK = :CURRENTINHOSMARK AND OPERATECHECKNO=:OPERATECHECKNO AND OPERATETYPE=:OPERATETYPE";
			    
				sql.ParamFields = new ParamField[]{
												new ParamField(":INHOSID","INHOSID"),
												new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
												new ParamField(":OPERATECHECKNO","OPERATECHECKNO"),
												new ParamField(":OPERATETYPE","OPERATETYPE")}; 
													                                             
												
				// ADO.NET does not allow reading the current values of a Deleted row, so the key
				// parameters could not be taken from it. RejectChanges first restores the row's
				// original values. It acts on the GetChanges copy, so entityData's own row stays
				// Deleted.
				row.RejectChanges();                    
			   int Dcount= data.ExecuteNonQuery(row,sql);
			   if(Dcount == 0)
				{
			   	  throw new LogonException("记录没有删除成功！");
				} 
				break;

			// Modified rows are matched on INHOSID, CURRENTINHOSMARK and OPERATECHECKNO only.
			// OPERATETYPE sits in the SET list, so an update can change a record's operation type,
			// while the three matching columns are never rewritten.
			case DataRowState.Modified:
			sql.SqlString = @"UPDATE E_PATHOLOGICALMANAGE SET CASENUMBER = :CASENUMBER,
LENDOPERATORID=:LENDOPERATORID,LENDTIME=:LENDTIME,GIVEBACKOPERATOR=:GIVEBACKOPERATOR,GIVEBACKTIME=:GIVEBACKTIME,LOSTOPERATORID=:LOSTOPERATORID,
LOSTTIME=:LOSTTIME,LOSTCAUSE=:LOSTCAUSE,FINDOPERATORID=:FINDOPERATORID,FINDTIME=:FINDTIME,LENDPURPOSE=:LENDPURPOSE,COPYPURPOSE=:COPYPURPOSE,
COPYOPERATORID=:COPYOPERATORID,COPYTIME=:COPYTIME,MARK=:MARK,OPERATORID=:OPERATORID,OPERATETYPE=:OPERATETYPE WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK = :CURRENTINHOSMARK AND OPERATECHECKNO=:OPERATECHECKNO "; 
			   
				// Placeholders are listed in the order they appear in the UPDATE: SET columns
				// first, WHERE columns last.
				sql.ParamFields = new ParamField[]{
												new ParamField(":CASENUMBER","CASENUMBER"),
												new ParamField(":LENDOPERATORID","LENDOPERATORID"),
												new ParamField(":LENDTIME","LENDTIME"),
												new ParamField(":GIVEBACKOPERATOR","GIVEBACKOPERATOR"),
												new ParamField(":GIVEBACKTIME","GIVEBACKTIME"),
												new ParamField(":LOSTOPERATORID","LOSTOPERATORID"),
												new ParamField(":LOSTTIME","LOSTTIME"),
												new ParamField(":LOSTCAUSE","LOSTCAUSE"),
												new ParamField(":FINDOPERATORID","FINDOPERATORID"),
												new ParamField(":FINDTIME","FINDTIME"),
												new ParamField(":LENDPURPOSE","LENDPURPOSE"),
												new ParamField(":COPYPURPOSE","COPYPURPOSE"),
												new ParamField(":COPYOPERATORID","COPYOPERATORID"),
												new ParamField(":COPYTIME","COPYTIME"),
												new ParamField(":MARK","MARK"),
												new ParamField(":OPERATORID","OPERATORID"),
												new ParamField(":OPERATETYPE","OPERATETYPE"),
												new ParamField(":INHOSID","INHOSID"),
												new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
												new ParamField(":OPERATECHECKNO","OPERATECHECKNO")};
			                                              
			   int  Ucount = data.ExecuteNonQuery(row,sql);
			   // Zero rows updated, for example when no record has that key, stops the remaining
			   // rows with an exception.
			   if(Ucount == 0)
				 {
			   	    throw new LogonException("记录没有更新成功！");
				 } 
				break;
		  
		  }
		  }
		  
		  }
		catch(Exception ex)
		{
		throw new LogonException(ex.Message, ex );
		}
		}
		
		/// <summary>
		/// Deletes one record per row of entityData's E_PATHOLOGICALMANAGE table, using the same
		/// four-column key as updateEntity's Deleted case. It reads each row directly, so the rows
		/// must be readable rather than in the Deleted state.
		/// </summary>
		public void deleteEntity(DataSet entityData )
		{
		  try
		  {
		  SqlStruct sql = new SqlStruct();
		   	sql.SqlString = "DELETE E_PATHOLOGICALMANAGE WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK = :CURRENTINHOSMARK AND OPERATECHECKNO=:OPERATECHECKNO AND OPERATETYPE=:OPERATETYPE"; 
			    
				sql.ParamFields = new ParamField[]{
												new ParamField(":INHOSID","INHOSID"),
												new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
												new ParamField(":OPERATECHECKNO","OPERATECHECKNO"),
												new ParamField(":OPERATETYPE","OPERATETYPE")}; 
		    int count;
		    // The statement is built once before the loop because it is identical for every row.
		    // The first row that matches nothing stops the loop.
		    foreach(DataRow row in entityData.Tables["E_PATHOLOGICALMANAGE"].Rows)
		   	{
		    	count = data.ExecuteNonQuery(row,sql);
		    		if(count == 0)
					{
		   			 	throw new LogonException("记录没有删除成功！");
					} 
		   	}
		   
		  
		  }
		  catch(Exception ex)
		  {
		  throw new LogonException( ex.Message, ex );
		  }
		}
     	/// <summary>
     	/// Returns every record with the given CASENUMBER, which can be several, because that
     	/// column alone is not the key used by the update and delete statements. An unmatched value
     	/// yields the typed DataSet with an empty table. The select list includes OPERATORID but
     	/// not INHOSID or CURRENTINHOSMARK, so those columns stay unfilled.
     	/// </summary>
     	public DataSet FindByPrimaryKey( object strKeyValue )
		{
			try
			{
			SqlStruct sql = new SqlStruct();
			string sqlstring = "";
			QueryParameterCollection pc;
			// ExecuteDataset fills the table named E_PATHOLOGICALMANAGE inside this typed DataSet,
			// which is then returned.
			EntityData.His.Common.EPathologicalManageData entitydata = new EntityData.His.Common.EPathologicalManageData();
			sqlstring = "SELECT E_PATHOLOGICALMANAGE.CASENUMBER,E_PATHOLOGICALMANAGE.LENDOPERATORID,E_PATHOLOGICALMANAGE.LENDTIME,E_PATHOLOGICALMANAGE.GIVEBACKOPERATOR,E_PATHOLOGICALMANAGE.GIVEBACKTIME,E_PATHOLOGICALMANAGE.LOSTOPERATORID,E_PATHOLOGICALMANAGE.LOSTTIME,E_PATHOLOGICALMANAGE.LOSTCAUSE,E_PATHOLOGICALMANAGE.FINDOPERATORID,E_PATHOLOGICALMANAGE.FINDTIME,E_PATHOLOGICALMANAGE.OPERATECHECKNO,E_PATHOLOGICALMANAGE.OPERATETYPE,E_PATHOLOGICALMANAGE.LENDPURPOSE,E_PATHOLOGICALMANAGE.COPYPURPOSE,E_PATHOLOGICALMANAGE.COPYOPERATORID,E_PATHOLOGICALMANAGE.COPYTIME,E_PATHOLOGICALMANAGE.MARK,OPERATORID" +
			         "  from E_PATHOLOGICALMANAGE WHERE CASENUMBER=:CASENUMBER"; 
		       // Capacity 1 for the single CASENUMBER parameter; strKeyValue is passed through as
		       // given.
		       pc = new QueryParameterCollection(1);
		     		pc.Add(":CASENUMBER",strKeyValue);
		 	data.ExecuteDataset( sqlstring, pc, entitydata, "E_PATHOLOGICALMANAGE" );
             return entitydata;
			}
			catch(Exception ex)
			{
			throw new LogonException( ex.Message, ex );
			}
		}			
	
		/// <summary>
		/// Narrows the lookup to CASENUMBER, OPERATECHECKNO and OPERATETYPE, taken by position from
		/// KeyValue. A list with fewer than three items throws at the indexer and comes back as a
		/// LogonException. Unlike the single-key overload, this select list omits OPERATORID.
		/// </summary>
		public DataSet FindByPrimaryKey( ArrayList KeyValue )
		{
			try
			{
			SqlStruct sql = new SqlStruct();
			string sqlstring = "";
			QueryParameterCollection pc;
			EntityData.His.Common.EPathologicalManageData entitydata = new EntityData.His.Common.EPathologicalManageData();
			sqlstring = "SELECT E_PATHOLOGICALMANAGE.CASENUMBER,E_PATHOLOGICALMANAGE.LENDOPERATORID,E_PATHOLOGICALMANAGE.LENDTIME,E_PATHOLOGICALMANAGE.GIVEBACKOPERATOR,E_PATHOLOGICALMANAGE.GIVEBACKTIME,E_PATHOLOGICALMANAGE.LOSTOPERATORID,E_PATHOLOGICALMANAGE.LOSTTIME,E_PATHOLOGICALMANAGE.LOSTCAUSE,E_PATHOLOGICALMANAGE.FINDOPERATORID,E_PATHOLOGICALMANAGE.FINDTIME,E_PATHOLOGICALMANAGE.OPERATECHECKNO,E_PATHOLOGICALMANAGE.OPERATETYPE,E_PATHOLOGICALMANAGE.LENDPURPOSE,E_PATHOLOGICALMANAGE.COPYPURPOSE,E_PATHOLOGICALMANAGE.COPYOPERATORID,E_PATHOLOGICALMANAGE.COPYTIME,E_PATHOLOGICALMANAGE.MARK" +
			         "  from E_PATHOLOGICALMANAGE WHERE CASENUMBER=:CASENUMBER AND OPERATECHECKNO=:OPERATECHECKNO AND OPERATETYPE=:OPERATETYPE";
		       pc = new QueryParameterCollection(3);
		       	    // Order matters: item 0 is CASENUMBER, item 1 is OPERATECHECKNO and item 2 is
		       	    // OPERATETYPE. Any items after the third are ignored.
		       	    pc.Add(":CASENUMBER",KeyValue[0]);
	         		pc.Add(":OPERATECHECKNO",KeyValue[1]);
				    pc.Add(":OPERATETYPE",KeyValue[2]);
                data.ExecuteDataset( sqlstring, pc, entitydata, "E_PATHOLOGICALMANAGE" );
				return entitydata;
			}
			catch(Exception ex)
			{
			throw new LogonException(ex.Message, ex );
			}
			
		}	
		/// <summary>
		/// 根据操作类型查询病案管理记录
		/// </summary>
		/// <param name="strQueryMark">传查询条件0，查询借出记录，2，查询遗失记录。</param>
		/// <returns>返回结果集</returns>
		public DataSet QueryPathologicalLoanInfo(string strQueryMark)
		{
			// Only the marks "0" to "4" assign a statement; any other mark leaves this empty.
			string strSQL="";
			EntityData.His.Common.EPathologicalManageData entity=new EntityData.His.Common.EPathologicalManageData();
			
			try
			{
				// Each case keeps records whose OPERATETYPE equals the mark and joins first-page
				// data (EP) and patient data (T); marks 0, 2 and 4 also join the user who lent,
				// lost or copied. Every statement is a UNION ALL of two halves that differ in the
				// stay table. The first uses H_LEAVEHOS_RECORD and drops rows whose MARK equals
				// the quoted literal; the second uses H_INHOS_RECORD with no MARK filter.
				switch (strQueryMark)
				{
					case "0":
						// All joins here are inner joins, so a record lacking a first page, a stay
						// row, a patient or a lender in T_USERS is left out. If matching stay rows
						// exist in both stay tables, the record appears once per half, because
						// UNION ALL keeps duplicates.
						strSQL=" SELECT E.*,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS "+
							" OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,T.DIAGNOSEID," +
							" T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE,U.USERNAME AS LENDOPERATOR "+
							" FROM E_PATHOLOGICALMANAGE E,E_PATHOLOGICALFIRSTPAGE "+ 
							" EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO "+ 
							" T,T_USERS U "+ 
							" WHERE E.INHOSID=EP.INHOSID AND E.CURRENTINHOSMARK=EP.CURRENTINHOSMARK AND E.INHOSID=H.INHOSID "+ 
							" AND E.CURRENTINHOSMARK=H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID AND OPERATETYPE=0 AND "+ 
							" E.LENDOPERATORID=U.USERID AND (H.MARK <> '中途结转' or H.MARK IS NULL) "+
                            " UNION ALL "+
                            " SELECT E.*,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS " +
                            " OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,T.DIAGNOSEID," +
                            " T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE,U.USERNAME AS LENDOPERATOR " +
                            " FROM E_PATHOLOGICALMANAGE E,E_PATHOLOGICALFIRSTPAGE " +
                            " EP,H_INHOS_RECORD H,T_PATIENT_INFO " +
                            " T,T_USERS U " +
                            " WHERE E.INHOSID=EP.INHOSID AND E.CURRENTINHOSMARK=EP.CURRENTINHOSMARK AND E.INHOSID=H.INHOSID " +
                            " AND E.CURRENTINHOSMARK=H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID AND OPERATETYPE=0 AND " +
                            " E.LENDOPERATORID=U.USERID ";
						break;
					case "1"://需求变更，借出按照操作类型区分就行了
						// Same shape as mark 0 but with no user join, so type 1 records appear
						// whether or not their lender exists in T_USERS.
						strSQL = "SELECT E.*,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,"+
							"EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,"+
							"T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,"+
							"T.TELEPHONE FROM E_PATHOLOGICALMANAGE E,E_PATHOLOGICALFIRSTPAGE "+
							" EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T WHERE E.INHOSID = EP.INHOSID AND "+
							"E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID AND "+
							"E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID AND OPERATETYPE = 1 "+
                             "AND (H.MARK <> '中途结转' or H.MARK IS NULL) "+
                            " UNION ALL " +
                            "SELECT E.*,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE," +
                            "EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,T.DIAGNOSEID,T.PATIENTNAME,T.AGE," +
                            "T.SEX,T.WORKUNIT AS REGISTEREDADDRESS," +
                            "T.TELEPHONE FROM E_PATHOLOGICALMANAGE E,E_PATHOLOGICALFIRSTPAGE " +
                            " EP,H_INHOS_RECORD H,T_PATIENT_INFO T WHERE E.INHOSID = EP.INHOSID AND " +
                            "E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID AND " +
                            "E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID AND OPERATETYPE = 1 ";
						break;
					case "2":
						// Joins T_Users on LOSTOPERATORID, and that user's name comes back as
						// LOSTOPERATOR.
						strSQL="SELECT E.*,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS" +
							" INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS " +
							"REGISTEREDADDRESS,T.TELEPHONE,U.USERNAME AS LOSTOPERATOR FROM E_PATHOLOGICALMANAGE E,E_PATHOLOGICALFIRSTPAGE "+
							" EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T,T_Users U "+
							" WHERE E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID AND "+
							"E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID AND OPERATETYPE=2 AND E.LOSTOPERATORID = U.USERID "+
                             "AND (H.MARK <> '中途结转' or H.MARK IS NULL) "+
                            " UNION ALL "+
                            "SELECT E.*,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE," +
                            "EP.ENTERHOSDATE AS " +
                            "INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS " +
                            "REGISTEREDADDRESS,T.TELEPHONE,U.USERNAME AS LOSTOPERATOR FROM E_PATHOLOGICALMANAGE E,E_PATHOLOGICALFIRSTPAGE " +
                            " EP,H_INHOS_RECORD H,T_PATIENT_INFO T,T_Users U " +
                            " WHERE E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID AND " +
                            "E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID AND OPERATETYPE=2 AND E.LOSTOPERATORID = U.USERID ";
						break;
					case "3":
						// Like mark 1, this case has no user join.
						strSQL="SELECT E.*,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,"+
							"EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,"+
							"T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM E_PATHOLOGICALMANAGE E,E_PATHOLOGICALFIRSTPAGE "+
							" EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T WHERE E.INHOSID = EP.INHOSID AND "+
							"E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID AND "+
							"E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID AND OPERATETYPE = 3 "+
                             "AND (H.MARK <> '中途结转' or H.MARK IS NULL) "+
                            " UNION ALL "+
                            "SELECT E.*,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE," +
                            "EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,T.DIAGNOSEID,T.PATIENTNAME,T.AGE," +
                            "T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM E_PATHOLOGICALMANAGE E,E_PATHOLOGICALFIRSTPAGE " +
                            " EP,H_INHOS_RECORD H,T_PATIENT_INFO T WHERE E.INHOSID = EP.INHOSID AND " +
                            "E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID AND " +
                            "E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID AND OPERATETYPE = 3 ";
						break;
					case "4":
						// The only case with a LEFT JOIN to the first-page table. Copy records
						// with no first page still appear, with OUTHOSDIAGNOSE and the other EP
						// columns null. The copying user comes back as COPYOPERATOR.
						strSQL="SELECT E.*,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,"+
							"EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,T.DIAGNOSEID,T.PATIENTNAME,T.AGE," +
							"T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE,U.USERNAME AS COPYOPERATOR FROM "+
							"E_PATHOLOGICALMANAGE E LEFT JOIN E_PATHOLOGICALFIRSTPAGE "+
							" EP ON E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK ,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T,T_Users U WHERE "+
							"E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK =H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID AND OPERATETYPE = 4 AND E.COPYOPERATORID = U.USERID"+
                             " AND (H.MARK <> '中途结转' or H.MARK IS NULL) "+
                            " UNION ALL "+
                            "SELECT E.*,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE," +
                            "EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,T.DIAGNOSEID,T.PATIENTNAME,T.AGE," +
                            "T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE,U.USERNAME AS COPYOPERATOR FROM " +
                            "E_PATHOLOGICALMANAGE E LEFT JOIN E_PATHOLOGICALFIRSTPAGE " +
                            " EP ON E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK,H_INHOS_RECORD H,T_PATIENT_INFO T,T_Users U WHERE " +
                            "E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK =H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID AND OPERATETYPE = 4 AND E.COPYOPERATORID = U.USERID";
						break;
				}
				// Every statement is fully literal, so no parameter collection is passed. The join
				// columns land in the typed table next to its own.
				data.ExecuteDataset(strSQL,entity,"E_PATHOLOGICALMANAGE");
				return entity;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// Runs the same statements as the one-argument overload, but into a plain DataSet, then
		/// copies rows into the typed entity one at a time. A row is skipped if its four-part key
		/// is already present. repeatlist gets one string[2] of INHOSID and CURRENTINHOSMARK per
		/// skipped row, so a record returned three times adds two entries.
		/// </summary>
		public DataSet QueryPathologicalLoanInfo(string strQueryMark,out ArrayList repeatlist)
		{
			string strSQL="";
			// A plain DataSet lets ExecuteDataset create columns that match the query exactly; the
			// typed entity is filled from it below.
			DataSet dataset = new DataSet();
			EntityData.His.Common.EPathologicalManageData entity=new EntityData.His.Common.EPathologicalManageData();
			
			try
			{
				// The cases are identical to those in the one-argument overload, and any change to
				// one set has to be mirrored in the other.
				switch (strQueryMark)
				{
					case "0":
						strSQL=" SELECT E.*,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS "+
							" OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,T.DIAGNOSEID," +
							" T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE,U.USERNAME AS LENDOPERATOR "+
							" FROM E_PATHOLOGICALMANAGE E,E_PATHOLOGICALFIRSTPAGE "+ 
							" EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO "+ 
							" T,T_USERS U "+ 
							" WHERE E.INHOSID=EP.INHOSID AND E.CURRENTINHOSMARK=EP.CURRENTINHOSMARK AND E.INHOSID=H.INHOSID "+ 
							" AND E.CURRENTINHOSMARK=H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID AND OPERATETYPE=0 AND "+ 
							" E.LENDOPERATORID=U.USERID AND (H.MARK <> '中途结转' or H.MARK IS NULL) "+
                            " UNION ALL "+
                            " SELECT E.*,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS " +
                            " OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,T.DIAGNOSEID," +
                            " T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE,U.USERNAME AS LENDOPERATOR " +
                            " FROM E_PATHOLOGICALMANAGE E,E_PATHOLOGICALFIRSTPAGE " +
                            " EP,H_INHOS_RECORD H,T_PATIENT_INFO " +
                            " T,T_USERS U " +
                            " WHERE E.INHOSID=EP.INHOSID AND E.CURRENTINHOSMARK=EP.CURRENTINHOSMARK AND E.INHOSID=H.INHOSID " +
                            " AND E.CURRENTINHOSMARK=H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID AND OPERATETYPE=0 AND " +
                            " E.LENDOPERATORID=U.USERID ";
						break;
					case "1"://需求变更，借出按照操作类型区分就行了
						strSQL = "SELECT E.*,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,"+
							"EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,"+
							"T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,"+
							"T.TELEPHONE FROM E_PATHOLOGICALMANAGE E,E_PATHOLOGICALFIRSTPAGE "+
							" EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T WHERE E.INHOSID = EP.INHOSID AND "+
							"E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID AND "+
							"E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID AND OPERATETYPE = 1 "+
                             "AND (H.MARK <> '中途结转' or H.MARK IS NULL) "+
                            " UNION ALL " +
                            "SELECT E.*,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE," +
                            "EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,T.DIAGNOSEID,T.PATIENTNAME,T.AGE," +
                            "T.SEX,T.WORKUNIT AS REGISTEREDADDRESS," +
                            "T.TELEPHONE FROM E_PATHOLOGICALMANAGE E,E_PATHOLOGICALFIRSTPAGE " +
                            " EP,H_INHOS_RECORD H,T_PATIENT_INFO T WHERE E.INHOSID = EP.INHOSID AND " +
                            "E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID AND " +
                            "E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID AND OPERATETYPE = 1 ";
						break;
					case "2":
						strSQL="SELECT E.*,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS" +
							" INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS " +
							"REGISTEREDADDRESS,T.TELEPHONE,U.USERNAME AS LOSTOPERATOR FROM E_PATHOLOGICALMANAGE E,E_PATHOLOGICALFIRSTPAGE "+
							" EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T,T_Users U "+
							" WHERE E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID AND "+
							"E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID AND OPERATETYPE=2 AND E.LOSTOPERATORID = U.USERID "+
                             "AND (H.MARK <> '中途结转' or H.MARK IS NULL) "+
                            " UNION ALL "+
                            "SELECT E.*,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE," +
                            "EP.ENTERHOSDATE AS " +
                            "INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS " +
                            "REGISTEREDADDRESS,T.TELEPHONE,U.USERNAME AS LOSTOPERATOR FROM E_PATHOLOGICALMANAGE E,E_PATHOLOGICALFIRSTPAGE " +
                            " EP,H_INHOS_RECORD H,T_PATIENT_INFO T,T_Users U " +
                            " WHERE E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID AND " +
                            "E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID AND OPERATETYPE=2 AND E.LOSTOPERATORID = U.USERID ";
						break;
					case "3":
						strSQL="SELECT E.*,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,"+
							"EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,"+
							"T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM E_PATHOLOGICALMANAGE E,E_PATHOLOGICALFIRSTPAGE "+
							" EP,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T WHERE E.INHOSID = EP.INHOSID AND "+
							"E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID AND "+
							"E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID AND OPERATETYPE = 3 "+
                             "AND (H.MARK <> '中途结转' or H.MARK IS NULL) "+
                            " UNION ALL "+
                            "SELECT E.*,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE," +
                            "EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,T.DIAGNOSEID,T.PATIENTNAME,T.AGE," +
                            "T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM E_PATHOLOGICALMANAGE E,E_PATHOLOGICALFIRSTPAGE " +
                            " EP,H_INHOS_RECORD H,T_PATIENT_INFO T WHERE E.INHOSID = EP.INHOSID AND " +
                            "E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID = H.INHOSID AND " +
                            "E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID AND OPERATETYPE = 3 ";
						break;
					case "4":
						strSQL="SELECT E.*,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE,"+
							"EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,T.DIAGNOSEID,T.PATIENTNAME,T.AGE," +
							"T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE,U.USERNAME AS COPYOPERATOR FROM "+
							"E_PATHOLOGICALMANAGE E LEFT JOIN E_PATHOLOGICALFIRSTPAGE "+
							" EP ON E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK ,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T,T_Users U WHERE "+
							"E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK =H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID AND OPERATETYPE = 4 AND E.COPYOPERATORID = U.USERID"+
                             " AND (H.MARK <> '中途结转' or H.MARK IS NULL) "+
                            " UNION ALL "+
                            "SELECT E.*,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,EP.LEAVEOFFICE AS OUTHOSOFFICE," +
                            "EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,T.DIAGNOSEID,T.PATIENTNAME,T.AGE," +
                            "T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE,U.USERNAME AS COPYOPERATOR FROM " +
                            "E_PATHOLOGICALMANAGE E LEFT JOIN E_PATHOLOGICALFIRSTPAGE " +
                            " EP ON E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK,H_INHOS_RECORD H,T_PATIENT_INFO T,T_Users U WHERE " +
                            "E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK =H.INHOSTIMES AND H.DIAGNOSEID=T.DIAGNOSEID AND OPERATETYPE = 4 AND E.COPYOPERATORID = U.USERID";
						break;
				}
				data.ExecuteDataset(strSQL,dataset,"E_PATHOLOGICALMANAGE");
                DataRow[]rows = null;
                // Assigned before the loop so the out parameter is set on every normal return; an
                // exception leaves by rethrow instead.
                repeatlist = new ArrayList();
                // dataset starts empty, so the table ExecuteDataset fills is the one at index 0.
                foreach (DataRow dr in dataset.Tables[0].Rows)
                {
                  // Builds a DataTable.Select filter that quotes INHOSID and puts the other three
                  // values in unquoted. For INHOSID A7, CURRENTINHOSMARK 2, OPERATECHECKNO 15 and
                  // OPERATETYPE 0 the filter reads INHOSID='A7' AND CURRENTINHOSMARK =2 AND
                  // OPERATECHECKNO =15 AND OPERATETYPE=0. It searches only rows copied so far, so
                  // the first occurrence is the one kept.
                  rows =  entity.Tables[0].Select("INHOSID='" + dr["INHOSID"].ToString() + "' AND CURRENTINHOSMARK =" + dr["CURRENTINHOSMARK"] + " AND OPERATECHECKNO =" + dr["OPERATECHECKNO"] + " AND OPERATETYPE=" + dr["OPERATETYPE"]);
                  if (rows.Length > 0)
                  {
                      string[] arrKey = new string[2];
                      arrKey[0] = dr["INHOSID"].ToString ();
                      arrKey[1] = dr["CURRENTINHOSMARK"].ToString ();
                      repeatlist.Add(arrKey);
                      // Trims capacity after every addition, so the list's capacity always equals
                      // its count.
                      repeatlist.TrimToSize();
                      continue;
                  }
                  DataRow row = entity.Tables[0].NewRow();
                  row.BeginEdit();
                  // Copies every result column by name. A column the typed table does not define
                  // is first added with the source column's DataType, so the schema grows while
                  // the first row is copied and later rows find the column already there.
                  foreach (DataColumn dc in dataset.Tables[0].Columns)
                  {
                      if (entity.Tables[0].Columns.Contains(dc.ColumnName))
                      {
                          row[dc.ColumnName] = dr[dc.ColumnName];
                      }
                      else
                      {
                          entity.Tables[0].Columns.Add(dc.ColumnName, dc.DataType);
                          row[dc.ColumnName] = dr[dc.ColumnName];
                      }
                  }
                  row.EndEdit();
                  entity.Tables[0].Rows.Add(row);
                  // Accepting after each add leaves every copied row Unchanged. Passing the result
                  // to updateEntity would therefore issue no INSERTs for these rows, while the
                  // Select above still sees them.
                  entity.Tables[0].AcceptChanges();
                }
				return entity;
			}
			catch(Exception ex)
			{
			throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// Returns, as text, one more than the largest OPERATECHECKNO in the table.
		/// </summary>
		public string MaxID()
		{
			string strSQL = "";
			object objResult = "";
			int intID = 0;
			try
			{
				strSQL = "SELECT MAX(OPERATECHECKNO) FROM E_PATHOLOGICALMANAGE";
				objResult = data.ExecuteScalar(strSQL);
				// MAX over an empty table gives NULL, and DBNull's string form is empty, so
				// numbering then starts at 1.
				if(objResult.ToString()=="")
				{
					intID=1;
					return intID.ToString();
				}
				// A maximum of 41 becomes 42 and is returned as "42".
				intID = Convert.ToInt32(objResult)+1;
				return intID.ToString();
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}
		/// <summary>
		/// Lists records of operation type 0 or 1 with the lending user's name and office.
		/// iWhereSql is appended verbatim after the fixed conditions, so it must be empty or begin
		/// with a connector such as AND. It may refer to the aliases E, UL and OL.
		/// </summary>
		public DataSet LendAndReturnRecord (string iWhereSql)
		{
			string strSQL = "";
			DataSet dataset;
			// Only Oracle gets the date rewrite; every other DatabaseType uses the filter text
			// unchanged. This check runs before the try, so failures here are not wrapped in
			// LogonException.
			switch (this.data.DatabaseType) 
			{ 
				case DatabaseType.Oracle: 
				{ 
					iWhereSql = CASTDATE(iWhereSql);
					break; 
				} 
			} 

			dataset = new DataSet(); 
			try
			{
				// Inner joins leave out any record whose lender has no T_USERS row, or whose
				// user's OFFICEID has no T_OFFICE row.
				strSQL =
					@" SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.LENDTIME,
					  OL.OFFICE AS LOFFICE,UL.USERNAME AS LUSERNAME,E.GIVEBACKTIME,E.LENDPURPOSE,E.OPERATETYPE
					  FROM E_PATHOLOGICALMANAGE E,T_USERS  UL,T_OFFICE  OL
					  WHERE   (OPERATETYPE = 1 OR OPERATETYPE = 0) AND E.LENDOPERATORID = UL.USERID
					  AND UL.OFFICEID=OL.OFFICEID "
					+ iWhereSql ;
				data.ExecuteDataset(strSQL,dataset,"E_PATHOLOGICALMANAGE");
				return dataset;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);		
			}
		}
		/// <summary>
		/// Replaces each quoted date-time literal of the form 'Y-M-D-H.M.S' in oriText with an
		/// Oracle to_date call using the format yyyy-mm-dd-HH24.MI.SS. All other text is left as it
		/// is, and text without such literals comes back unchanged.
		/// </summary>
		public string  CASTDATE(string oriText) 
		{
			// The year takes 2 to 4 digits and every other part 1 or 2. The dots between hour,
			// minute and second are unescaped regex dots, so any single character there matches,
			// such as a colon. The replacement always writes dots back, which is what the to_date
			// format expects.
			string pattern =@"'(?<year>\d{2,4})-(?<month>\d{1,2})-(?<day>\d{1,2})-(?<hour>\d{1,2}).(?<min>\d{1,2}).(?<sec>\d{1,2})'";
			return System.Text.RegularExpressions.Regex.Replace(
				oriText,pattern,"to_date('${year}-${month}-${day}-${hour}.${min}.${sec}','yyyy-mm-dd-HH24.MI.SS')");
		}


	} 
  }
