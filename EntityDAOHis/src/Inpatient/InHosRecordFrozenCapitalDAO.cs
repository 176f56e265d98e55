/*
 * Reads and writes rows of the H_INHOS_RECORD_FROZENCAPITAL table through an IDataAccess object
 * given to the constructor. The insert, update and delete methods take a DataSet, walk the rows of
 * its table with that name, and run one parameterised statement per row, with each placeholder
 * paired to the row column of the same name. A statement that affects zero rows throws.
 * FrozenCapital moves the rows for one admission out of H_INHOS_RECORD into this table with two
 * statements, and the two Find methods join the table with patient and office data and return a
 * DataSet.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;

namespace EntityDAO.His.Inpatient
{
    public class InHosRecordFrozenCapitalDAO
    {
        /// <summary>
        /// Every method sends its SQL through this object. When the parameterless constructor is
        /// used it stays null, so any later call fails with a NullReferenceException, which the
        /// methods that have a try block rethrow as a LogonException.
        /// </summary>
        IDataAccess data;
        /// <summary>
        /// InHosRecordFrozenCapitalDAO 构造函数
        /// </summary>
        public InHosRecordFrozenCapitalDAO()
        {

        }
        //创建新的InHosRecordFrozenCapitalDAO实例
        public InHosRecordFrozenCapitalDAO(IDataAccess data)
        {
            this.data = data;
        }
        //插入数据
        public void insertEntity(DataSet entityData)
        {
   		try
        {
             // One SqlStruct is built before the loop and reused for every row, because the
             // statement and its parameter list are the same each time and only the row supplying
             // the values changes.
             SqlStruct sqlstruct   =   new SqlStruct(); 

			 sqlstruct.SqlString  ="INSERT INTO H_INHOS_RECORD_FROZENCAPITAL "
			+"(INHOSID,CURRENTINHOSMARK,DIAGNOSEID,CASEID,FEETYPEID,SICKTYPEID,ENTERHOSOFFICEID,"
			+"LINKMAN,RELATION,INHOSOFFICEID,ADDRESS,ENTERHOSDATE,LINKMODE,ENTERMODE,"
			+"ENTERHOSDIAGNOSEID,ENTEROFFICEDATE,OFFICEBEDID,BEDDATE,ADVANCEMONEY,"
			+"TOTALCONSUMEMONEY,INHOSTRACK,BALANCEMONEY,CLINICDOCTORID,INTRODUCER,"
			+"CAUTIONERID,INHOSPURPOSEID,INHOSTIMES,INHOSSTATE,MOTHERID,OPERATORID,BESPEAKID,AGE,AGEUNIT,TRANSACTDATE,MARK,CHARGEDOCTORID,RELATIONTELEPHONE,RELATIONPOSTCODE,FROZENCAPITALTYPE)"
			+" values (:INHOSID,:CURRENTINHOSMARK,:DIAGNOSEID,:CASEID,:FEETYPEID,"
			+":SICKTYPEID,:ENTERHOSOFFICEID,:LINKMAN,:RELATION,:INHOSOFFICEID,:ADDRESS,"
			+":ENTERHOSDATE,:LINKMODE,:ENTERMODE,:ENTERHOSDIAGNOSEID,"
			+":ENTEROFFICEDATE,:OFFICEBEDID,:BEDDATE,:ADVANCEMONEY,:TOTALCONSUMEMONEY,"
			+":INHOSTRACK,:BALANCEMONEY,:CLINICDOCTORID,:INTRODUCER,:CAUTIONERID,"
			+":INHOSPURPOSEID,:INHOSTIMES,:INHOSSTATE,:MOTHERID,:OPERATORID,:BESPEAKID,:AGE,:AGEUNIT,:TRANSACTDATE,:MARK,:CHARGEDOCTORID,:RELATIONTELEPHONE,:RELATIONPOSTCODE,:FROZENCAPITALTYPE)";
      
      // The array holds 39 entries, one for each placeholder in the VALUES list. Each ParamField
      // pairs a placeholder with the DataRow column that supplies its value, so adding a column
      // means extending the SQL text, this array size and the assignments below together.
      sqlstruct.ParamFields = new ParamField [39];

      sqlstruct.ParamFields [0]  =  new ParamField(":INHOSID","INHOSID");
      sqlstruct.ParamFields [1]  =  new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK");
      sqlstruct.ParamFields [2]  =  new ParamField(":DIAGNOSEID","DIAGNOSEID");
      sqlstruct.ParamFields [3]  =  new ParamField(":CASEID","CASEID");
      sqlstruct.ParamFields [4]  =  new ParamField(":FEETYPEID","FEETYPEID");
      sqlstruct.ParamFields [5]  =  new ParamField(":SICKTYPEID","SICKTYPEID");
      sqlstruct.ParamFields [6]  =  new ParamField(":ENTERHOSOFFICEID","ENTERHOSOFFICEID");
      sqlstruct.ParamFields [7]  =  new ParamField(":LINKMAN","LINKMAN");
      sqlstruct.ParamFields [8]  =  new ParamField(":RELATION","RELATION");
      sqlstruct.ParamFields [9]  =  new ParamField(":INHOSOFFICEID","INHOSOFFICEID");
      sqlstruct.ParamFields [10] =  new ParamField(":ADDRESS","ADDRESS");
      sqlstruct.ParamFields [11] =  new ParamField(":ENTERHOSDATE","ENTERHOSDATE");
      sqlstruct.ParamFields [12] =  new ParamField(":LINKMODE","LINKMODE");
      sqlstruct.ParamFields [13] =  new ParamField(":ENTERMODE","ENTERMODE");
      sqlstruct.ParamFields [14] =  new ParamField(":ENTERHOSDIAGNOSEID","ENTERHOSDIAGNOSEID");
      sqlstruct.ParamFields [15] =  new ParamField(":ENTEROFFICEDATE","ENTEROFFICEDATE");
      sqlstruct.ParamFields [16] =  new ParamField(":OFFICEBEDID","OFFICEBEDID");
      sqlstruct.ParamFields [17] =  new ParamField(":BEDDATE","BEDDATE");
      sqlstruct.ParamFields [18] =  new ParamField(":ADVANCEMONEY","ADVANCEMONEY");
      sqlstruct.ParamFields [19] =  new ParamField(":TOTALCONSUMEMONEY","TOTALCONSUMEMONEY");
      sqlstruct.ParamFields [20] =  new ParamField(":INHOSTRACK","INHOSTRACK");
      sqlstruct.ParamFields [21] =  new ParamField(":BALANCEMONEY","BALANCEMONEY");
      sqlstruct.ParamFields [22] =  new ParamField(":CLINICDOCTORID","CLINICDOCTORID");
      sqlstruct.ParamFields [23] =  new ParamField(":INTRODUCER","INTRODUCER");
      sqlstruct.ParamFields [24] =  new ParamField(":CAUTIONERID","CAUTIONERID");
      sqlstruct.ParamFields [25] =  new ParamField(":INHOSPURPOSEID","INHOSPURPOSEID");
      sqlstruct.ParamFields [26] =  new ParamField(":INHOSTIMES","INHOSTIMES");
      sqlstruct.ParamFields [27] =  new ParamField(":INHOSSTATE","INHOSSTATE");
      sqlstruct.ParamFields [28] =  new ParamField(":MOTHERID","MOTHERID");
      sqlstruct.ParamFields [29] =  new ParamField(":OPERATORID","OPERATORID");
      sqlstruct.ParamFields [30] =  new ParamField(":BESPEAKID","BESPEAKID");
      sqlstruct.ParamFields [31] =  new ParamField(":AGE","AGE");
      sqlstruct.ParamFields [32] =  new ParamField(":AGEUNIT","AGEUNIT");
      sqlstruct.ParamFields [33] =  new ParamField(":TRANSACTDATE","TRANSACTDATE");
      sqlstruct.ParamFields [34] =  new ParamField(":MARK","MARK");
      sqlstruct.ParamFields [35] =  new ParamField(":CHARGEDOCTORID","CHARGEDOCTORID");
      sqlstruct.ParamFields [36] =  new ParamField(":RELATIONTELEPHONE","RELATIONTELEPHONE");
      sqlstruct.ParamFields [37] =  new ParamField(":RELATIONPOSTCODE","RELATIONPOSTCODE");
      sqlstruct.ParamFields [38] =  new ParamField(":FROZENCAPITALTYPE","FROZENCAPITALTYPE");

    
      int rtn=0;
      // Rows are inserted in table order, whatever their RowState. If the DataSet has no table of
      // this name, Tables returns null, the foreach throws a NullReferenceException, and the catch
      // below rethrows it as a LogonException.
      foreach(DataRow dr in entityData.Tables["H_INHOS_RECORD_FROZENCAPITAL"].Rows)
      {
      	rtn=data.ExecuteNonQuery(dr, sqlstruct);
      	// A zero count means the row was not written, and the loop stops there. Rows inserted
      	// before it are not removed by this method, so any rollback has to come from the data
      	// object or the caller.
      	if (  rtn==0 )
	    {
	      	throw new LogonException("数据插入失败!");
	    }
	  }
	}
	  
		catch(Exception e)
		{
			// Every exception, including the LogonException thrown inside the try, is wrapped
			// again with the same message. A failed row therefore reaches the caller as a
			// LogonException whose inner exception is another LogonException carrying the same
			// text.
			throw new LogonException(e.Message,e);
		}
		}  
    //更新一条或多条数据
	public void updateEntity(DataSet entityData)
     { 
	   try
        {
         int   rtn=0;
         
         // GetChanges returns null when no row is added, modified or deleted, so an unchanged
         // DataSet returns at once without touching the database.
         if(entityData.GetChanges()== null)
         {
         return;
         }
         // A single SqlStruct serves all row states. Each case below sets both SqlString and
         // ParamFields before it executes, so nothing left from the previous row's statement
         // carries over.
         SqlStruct sqlstruct = new SqlStruct();
       
		// GetChanges is called again here and works on a fresh copy of the changed rows. The
		// caller's DataSet is neither read row by row nor accepted, so its rows keep their
		// RowState after this method returns.
		foreach (DataRow dr in entityData.GetChanges().Tables["H_INHOS_RECORD_FROZENCAPITAL"].Rows)
        {
          // The statement is chosen by RowState. Added rows become an INSERT, Deleted rows a
          // DELETE by key, and Modified rows an UPDATE by key. Any other state matches no case,
          // and the row is skipped.
          switch (dr.RowState)
        	{
           case DataRowState.Added:
        // This is the same INSERT text and 39-entry mapping that insertEntity uses, repeated here
        // so that new rows in a changed DataSet are saved in the same pass as edits and deletions.
        sqlstruct.SqlString  ="INSERT INTO H_INHOS_RECORD_FROZENCAPITAL "
			+"(INHOSID,CURRENTINHOSMARK,DIAGNOSEID,CASEID,FEETYPEID,SICKTYPEID,ENTERHOSOFFICEID,"
			+"LINKMAN,RELATION,INHOSOFFICEID,ADDRESS,ENTERHOSDATE,LINKMODE,ENTERMODE,"
			+"ENTERHOSDIAGNOSEID,ENTEROFFICEDATE,OFFICEBEDID,BEDDATE,ADVANCEMONEY,"
			+"TOTALCONSUMEMONEY,INHOSTRACK,BALANCEMONEY,CLINICDOCTORID,INTRODUCER,"
			+"CAUTIONERID,INHOSPURPOSEID,INHOSTIMES,INHOSSTATE,MOTHERID,OPERATORID,BESPEAKID,AGE,AGEUNIT,TRANSACTDATE,MARK,CHARGEDOCTORID,RELATIONTELEPHONE,RELATIONPOSTCODE,FROZENCAPITALTYPE)"
			+" values (:INHOSID,:CURRENTINHOSMARK,:DIAGNOSEID,:CASEID,:FEETYPEID,"
			+":SICKTYPEID,:ENTERHOSOFFICEID,:LINKMAN,:RELATION,:INHOSOFFICEID,:ADDRESS,"
			+":ENTERHOSDATE,:LINKMODE,:ENTERMODE,:ENTERHOSDIAGNOSEID,"
			+":ENTEROFFICEDATE,:OFFICEBEDID,:BEDDATE,:ADVANCEMONEY,:TOTALCONSUMEMONEY,"
			+":INHOSTRACK,:BALANCEMONEY,:CLINICDOCTORID,:INTRODUCER,:CAUTIONERID,"
			+":INHOSPURPOSEID,:INHOSTIMES,:INHOSSTATE,:MOTHERID,:OPERATORID,:BESPEAKID,:AGE,:AGEUNIT,:TRANSACTDATE,:MARK,:CHARGEDOCTORID,:RELATIONTELEPHONE,:RELATIONPOSTCODE,:FROZENCAPITALTYPE)";
      
      sqlstruct.ParamFields = new ParamField [39];

      sqlstruct.ParamFields [0]  =  new ParamField(":INHOSID","INHOSID");
      sqlstruct.ParamFields [1]  =  new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK");
      sqlstruct.ParamFields [2]  =  new ParamField(":DIAGNOSEID","DIAGNOSEID");
      sqlstruct.ParamFields [3]  =  new ParamField(":CASEID","CASEID");
      sqlstruct.ParamFields [4]  =  new ParamField(":FEETYPEID","FEETYPEID");
      sqlstruct.ParamFields [5]  =  new ParamField(":SICKTYPEID","SICKTYPEID");
      sqlstruct.ParamFields [6]  =  new ParamField(":ENTERHOSOFFICEID","ENTERHOSOFFICEID");
      sqlstruct.ParamFields [7]  =  new ParamField(":LINKMAN","LINKMAN");
      sqlstruct.ParamFields [8]  =  new ParamField(":RELATION","RELATION");
      sqlstruct.ParamFields [9]  =  new ParamField(":INHOSOFFICEID","INHOSOFFICEID");
      sqlstruct.ParamFields [10] =  new ParamField(":ADDRESS","ADDRESS");
      sqlstruct.ParamFields [11] =  new ParamField(":ENTERHOSDATE","ENTERHOSDATE");
      sqlstruct.ParamFields [12] =  new ParamField(":LINKMODE","LINKMODE");
      sqlstruct.ParamFields [13] =  new ParamField(":ENTERMODE","ENTERMODE");
      sqlstruct.ParamFields [14] =  new ParamField(":ENTERHOSDIAGNOSEID","ENTERHOSDIAGNOSEID");
      sqlstruct.ParamFields [15] =  new ParamField(":ENTEROFFICEDATE","ENTEROFFICEDATE");
      sqlstruct.ParamFields [16] =  new ParamField(":OFFICEBEDID","OFFICEBEDID");
      sqlstruct.ParamFields [17] =  new ParamField(":BEDDATE","BEDDATE");
      sqlstruct.ParamFields [18] =  new ParamField(":ADVANCEMONEY","ADVANCEMONEY");
      sqlstruct.ParamFields [19] =  new ParamField(":TOTALCONSUMEMONEY","TOTALCONSUMEMONEY");
      sqlstruct.ParamFields [20] =  new ParamField(":INHOSTRACK","INHOSTRACK");
      sqlstruct.ParamFields [21] =  new ParamField(":BALANCEMONEY","BALANCEMONEY");
      sqlstruct.ParamFields [22] =  new ParamField(":CLINICDOCTORID","CLINICDOCTORID");
      sqlstruct.ParamFields [23] =  new ParamField(":INTRODUCER","INTRODUCER");
      sqlstruct.ParamFields [24] =  new ParamField(":CAUTIONERID","CAUTIONERID");
      sqlstruct.ParamFields [25] =  new ParamField(":INHOSPURPOSEID","INHOSPURPOSEID");
      sqlstruct.ParamFields [26] =  new ParamField(":INHOSTIMES","INHOSTIMES");
      sqlstruct.ParamFields [27] =  new ParamField(":INHOSSTATE","INHOSSTATE");
      sqlstruct.ParamFields [28] =  new ParamField(":MOTHERID","MOTHERID");
      sqlstruct.ParamFields [29] =  new ParamField(":OPERATORID","OPERATORID");
      sqlstruct.ParamFields [30] =  new ParamField(":BESPEAKID","BESPEAKID");
      sqlstruct.ParamFields [31] =  new ParamField(":AGE","AGE");
      sqlstruct.ParamFields [32] =  new ParamField(":AGEUNIT","AGEUNIT");
      sqlstruct.ParamFields [33] =  new ParamField(":TRANSACTDATE","TRANSACTDATE");
      sqlstruct.ParamFields [34] =  new ParamField(":MARK","MARK");
      sqlstruct.ParamFields [35] =  new ParamField(":CHARGEDOCTORID","CHARGEDOCTORID");
      sqlstruct.ParamFields [36] =  new ParamField(":RELATIONTELEPHONE","RELATIONTELEPHONE");
      sqlstruct.ParamFields [37] =  new ParamField(":RELATIONPOSTCODE","RELATIONPOSTCODE");
      sqlstruct.ParamFields [38] =  new ParamField(":FROZENCAPITALTYPE","FROZENCAPITALTYPE");
      
      			// A zero count stops the whole pass with an insert message. Rows handled earlier
      			// in the loop stay written, because this method has no rollback of its own.
      			rtn=data.ExecuteNonQuery(dr, sqlstruct);
       			if (  rtn==0 )
	    		{
	  	  		throw new LogonException("数据插入失败!");
	    		}
     			break;

				case DataRowState.Deleted:   
		// Deletion is by the pair INHOSID and CURRENTINHOSMARK, so only these two columns are
		// mapped to parameters.
		sqlstruct.SqlString   ="DELETE FROM H_INHOS_RECORD_FROZENCAPITAL WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
      sqlstruct.ParamFields = new ParamField[2]; 
      sqlstruct.ParamFields[0]  =  new ParamField(":INHOSID","INHOSID");
      sqlstruct.ParamFields[1]  =  new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK");
      
      			// A deleted DataRow throws when its current values are read. RejectChanges puts
      			// the copied row back to its original values so that the key columns can be bound.
      			// This affects only the copy made by GetChanges, not the caller's row.
      			dr.RejectChanges();
		        rtn=data.ExecuteNonQuery(dr, sqlstruct);
      			if (  rtn==0 )
	    		{
	  			throw new LogonException("数据删除失败!");
	    		}
     			break;
        		case DataRowState.Modified:
      // Every column except INHOSID and CURRENTINHOSMARK is overwritten, and those two select the
      // row in the WHERE clause. The update does not change the key itself.
      sqlstruct.SqlString  = "UPDATE H_INHOS_RECORD_FROZENCAPITAL SET"
			+" DIAGNOSEID=:DIAGNOSEID,CASEID=:CASEID,FEETYPEID=:FEETYPEID,"
			+"SICKTYPEID=:SICKTYPEID,ENTERHOSOFFICEID=:ENTERHOSOFFICEID,LINKMAN=:LINKMAN,"
			+"RELATION=:RELATION,INHOSOFFICEID=:INHOSOFFICEID,ADDRESS=:ADDRESS,"
			+"ENTERHOSDATE=:ENTERHOSDATE,LINKMODE=:LINKMODE,ENTERMODE=:ENTERMODE,"
			+"ENTERHOSDIAGNOSEID=:ENTERHOSDIAGNOSEID,ENTEROFFICEDATE=:ENTEROFFICEDATE,"
			+"OFFICEBEDID=:OFFICEBEDID,BEDDATE=:BEDDATE,ADVANCEMONEY=:ADVANCEMONEY,"
			+"TOTALCONSUMEMONEY=:TOTALCONSUMEMONEY,INHOSTRACK=:INHOSTRACK,"
			+"BALANCEMONEY=:BALANCEMONEY,CLINICDOCTORID=:CLINICDOCTORID,"
			+"INTRODUCER=:INTRODUCER,CAUTIONERID=:CAUTIONERID,INHOSPURPOSEID=:INHOSPURPOSEID,"
			+"INHOSTIMES=:INHOSTIMES,INHOSSTATE=:INHOSSTATE,MOTHERID=:MOTHERID,"
			+"OPERATORID=:OPERATORID,BESPEAKID=:BESPEAKID,AGE=:AGE,AGEUNIT=:AGEUNIT,TRANSACTDATE=:TRANSACTDATE,MARK=:MARK,CHARGEDOCTORID=:CHARGEDOCTORID,RELATIONTELEPHONE=:RELATIONTELEPHONE,RELATIONPOSTCODE=:RELATIONPOSTCODE,FROZENCAPITALTYPE=:FROZENCAPITALTYPE WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
      
      // The array still lists all 39 fields, including the two key fields that appear only in the
      // WHERE clause. Their placement at indexes 0 and 1 does not follow their position in the SQL
      // text, so the binding evidently relies on the placeholder names.
      sqlstruct.ParamFields= new ParamField [39];

      sqlstruct.ParamFields [0]  =  new ParamField(":INHOSID","INHOSID");
      sqlstruct.ParamFields [1]  =  new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK");
      sqlstruct.ParamFields [2]  =  new ParamField(":DIAGNOSEID","DIAGNOSEID");
      sqlstruct.ParamFields [3]  =  new ParamField(":CASEID","CASEID");
      sqlstruct.ParamFields [4]  =  new ParamField(":FEETYPEID","FEETYPEID");
      sqlstruct.ParamFields [5]  =  new ParamField(":SICKTYPEID","SICKTYPEID");
      sqlstruct.ParamFields [6]  =  new ParamField(":ENTERHOSOFFICEID","ENTERHOSOFFICEID");
      sqlstruct.ParamFields [7]  =  new ParamField(":LINKMAN","LINKMAN");
      sqlstruct.ParamFields [8]  =  new ParamField(":RELATION","RELATION");
      sqlstruct.ParamFields [9]  =  new ParamField(":INHOSOFFICEID","INHOSOFFICEID");
      sqlstruct.ParamFields [10] =  new ParamField(":ADDRESS","ADDRESS");
      sqlstruct.ParamFields [11] =  new ParamField(":ENTERHOSDATE","ENTERHOSDATE");
      sqlstruct.ParamFields [12] =  new ParamField(":LINKMODE","LINKMODE");
      sqlstruct.ParamFields [13] =  new ParamField(":ENTERMODE","ENTERMODE");
      sqlstruct.ParamFields [14] =  new ParamField(":ENTERHOSDIAGNOSEID","ENTERHOSDIAGNOSEID");
      sqlstruct.ParamFields [15] =  new ParamField(":ENTEROFFICEDATE","ENTEROFFICEDATE");
      sqlstruct.ParamFields [16] =  new ParamField(":OFFICEBEDID","OFFICEBEDID");
      sqlstruct.ParamFields [17] =  new ParamField(":BEDDATE","BEDDATE");
      sqlstruct.ParamFields [18] =  new ParamField(":ADVANCEMONEY","ADVANCEMONEY");
      sqlstruct.ParamFields [19] =  new ParamField(":TOTALCONSUMEMONEY","TOTALCONSUMEMONEY");
      sqlstruct.ParamFields [20] =  new ParamField(":INHOSTRACK","INHOSTRACK");
      sqlstruct.ParamFields [21] =  new ParamField(":BALANCEMONEY","BALANCEMONEY");
      sqlstruct.ParamFields [22] =  new ParamField(":CLINICDOCTORID","CLINICDOCTORID");
      sqlstruct.ParamFields [23] =  new ParamField(":INTRODUCER","INTRODUCER");
      sqlstruct.ParamFields [24] =  new ParamField(":CAUTIONERID","CAUTIONERID");
      sqlstruct.ParamFields [25] =  new ParamField(":INHOSPURPOSEID","INHOSPURPOSEID");
      sqlstruct.ParamFields [26] =  new ParamField(":INHOSTIMES","INHOSTIMES");
      sqlstruct.ParamFields [27] =  new ParamField(":INHOSSTATE","INHOSSTATE");
      sqlstruct.ParamFields [28] =  new ParamField(":MOTHERID","MOTHERID");
      sqlstruct.ParamFields [29] =  new ParamField(":OPERATORID","OPERATORID");
      sqlstruct.ParamFields [30] =  new ParamField(":BESPEAKID","BESPEAKID");
      sqlstruct.ParamFields [31] =  new ParamField(":AGE","AGE");
      sqlstruct.ParamFields [32] =  new ParamField(":AGEUNIT","AGEUNIT");
      sqlstruct.ParamFields [33] =  new ParamField(":TRANSACTDATE","TRANSACTDATE");
      sqlstruct.ParamFields [34] =  new ParamField(":MARK","MARK");
      sqlstruct.ParamFields [35] =  new ParamField(":CHARGEDOCTORID","CHARGEDOCTORID");
      sqlstruct.ParamFields [36] =  new ParamField(":RELATIONTELEPHONE","RELATIONTELEPHONE");
      sqlstruct.ParamFields [37] =  new ParamField(":RELATIONPOSTCODE","RELATIONPOSTCODE");
      sqlstruct.ParamFields [38] =  new ParamField(":FROZENCAPITALTYPE","FROZENCAPITALTYPE");
      		    
				// A Modified row whose key no longer matches a stored row updates nothing, gives a
				// count of zero and throws here, which ends the pass.
				rtn=data.ExecuteNonQuery(dr, sqlstruct);
      			if (  rtn==0 )
	    		{
	  			throw new LogonException("数据更新失败!");
			    }
					break;
				 }	
			}
		}
	  		catch(Exception e)
		{
			// As in insertEntity, both the failure messages thrown above and any data-layer error
			// are wrapped again in a LogonException.
			throw new LogonException(e.Message,e);
		}
    }
//删除数据
	public void deleteEntity(DataSet entityData)
     {

   		try
        {
         int   rtn=0; 
         SqlStruct sqlstruct   = new SqlStruct();
         
	  // Each row in the DataSet is deleted by its two key columns, whatever its RowState, so the
	  // caller passes the rows to remove rather than rows marked as deleted.
	  sqlstruct.SqlString   ="DELETE FROM H_INHOS_RECORD_FROZENCAPITAL WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
      sqlstruct.ParamFields = new ParamField[2]; 
      sqlstruct.ParamFields[0]  =  new ParamField(":INHOSID","INHOSID");
      sqlstruct.ParamFields[1]  =  new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK");
      // One statement is run per row, in order. A missing table gives a NullReferenceException
      // that is wrapped below, and a row matching nothing gives a count of zero and a throw, with
      // rows already deleted left deleted.
      foreach(DataRow dr in entityData.Tables["H_INHOS_RECORD_FROZENCAPITAL"].Rows)
      {
        rtn=data.ExecuteNonQuery(dr, sqlstruct);
      	if (  rtn==0 )
	    {
	        throw new LogonException("数据删除失败!");
	    }
	  }

	  }
	  
		catch(Exception e)
		{
			throw new LogonException(e.Message,e);
		}
  }

// 冻结住院资金
    public void FrozenCapital(string InHosID, string FrozenCapitalType)
    {
        // The same string variable holds the INSERT and then the DELETE, and the two run as
        // separate calls in that order.
        string SqlStr = "";

        try
        {
            int rtn = 0;
            // Each row for this admission is copied column by column with the given type. A row
            // count of zero means no record matched InHosID, and the method throws before the
            // delete below runs.
            SqlStr = "INSERT INTO H_INHOS_RECORD_FROZENCAPITAL (INHOSID,CURRENTINHOSMARK,DIAGNOSEID,CASEID,FEETYPEID,SICKTYPEID,ENTERHOSOFFICEID,LINKMAN,RELATION,INHOSOFFICEID,ADDRESS,ENTERHOSDATE,LINKMODE,ENTERMODE,ENTERHOSDIAGNOSEID,ENTEROFFICEDATE,OFFICEBEDID,BEDDATE,ADVANCEMONEY,TOTALCONSUMEMONEY,INHOSTRACK,BALANCEMONEY,CLINICDOCTORID,INTRODUCER,CAUTIONERID,INHOSPURPOSEID,INHOSTIMES,INHOSSTATE,MOTHERID,OPERATORID,BESPEAKID,AGE,AGEUNIT,TRANSACTDATE,MARK,CHARGEDOCTORID,RELATIONTELEPHONE,RELATIONPOSTCODE,CHARGEFEE,CHEQUEFEE,FROZENCAPITALTYPE)" +
                " SELECT INHOSID,CURRENTINHOSMARK,DIAGNOSEID,CASEID,FEETYPEID,SICKTYPEID,ENTERHOSOFFICEID,LINKMAN,RELATION,INHOSOFFICEID,ADDRESS,ENTERHOSDATE,LINKMODE,ENTERMODE,ENTERHOSDIAGNOSEID,ENTEROFFICEDATE,OFFICEBEDID,BEDDATE,ADVANCEMONEY,TOTALCONSUMEMONEY,INHOSTRACK,BALANCEMONEY,CLINICDOCTORID,INTRODUCER,CAUTIONERID,INHOSPURPOSEID,INHOSTIMES,INHOSSTATE,MOTHERID,OPERATORID,BESPEAKID,AGE,AGEUNIT,TRANSACTDATE,MARK,CHARGEDOCTORID,RELATIONTELEPHONE,RELATIONPOSTCODE,CHARGEFEE,CHEQUEFEE,:FROZENCAPITALTYPE" +
                " FROM H_INHOS_RECORD WHERE INHOSID=:INHOSID";
            QueryParameterCollection QueryParam = new QueryParameterCollection(2);
            // The cast to object lets ?? return DBNull.Value. A null type is stored as a database
            // null instead of being passed as a null parameter. InHosID is passed as given, with
            // no such handling.
            QueryParam.Add(":FROZENCAPITALTYPE", (object)FrozenCapitalType ?? DBNull.Value);
            QueryParam.Add(":INHOSID", InHosID);
            // The INSERT ... SELECT copies every H_INHOS_RECORD row with this INHOSID, including
            // CHARGEFEE and CHEQUEFEE, which the DataSet-based methods in this class do not map.
            // If two rows share the admission, the count is 2 and both are copied.
            rtn = data.ExecuteNonQuery(SqlStr, QueryParam);
            if (rtn == 0)
            {
                throw new LogonException("数据插入失败!");
            }

            // The delete runs only after the copy succeeded, so the admission's rows are removed
            // from H_INHOS_RECORD only once they exist in the frozen table. The same INHOSID
            // filter removes exactly the rows that were copied, as long as nothing changes between
            // the two calls.
            SqlStr = "DELETE FROM H_INHOS_RECORD WHERE INHOSID=:INHOSID";
            QueryParameterCollection DeleteParam = new QueryParameterCollection(1);
            DeleteParam.Add(":INHOSID", InHosID);
            rtn = data.ExecuteNonQuery(SqlStr, DeleteParam);
            // If the copy worked but nothing was deleted, the method throws, and the rows copied
            // by the insert stay in the frozen table unless the data object rolls them back.
            if (rtn == 0)
            {
                throw new LogonException("数据删除失败!");
            }
        }

        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        }
    }
    /// <summary>
    /// Loads two tables into one DataSet: "H_INHOS_RECORD_FROZENCAPITAL", with the frozen records
    /// where INHOSSTATE is 1 plus patient name, sex and office name, and "INHOSOFFICE", with the
    /// distinct offices of those same records. There is no try block, so data-layer errors reach
    /// the caller unwrapped.
    /// </summary>
    public DataSet FindAccountPatientInfo()
    {
        string SqlStr = "";

            DataSet DSet = new DataSet();  

            // The comma joins are inner joins. A frozen record whose DIAGNOSEID has no
            // T_PATIENT_INFO row, or whose INHOSOFFICEID has no T_OFFICE row, is left out. Rows
            // come sorted by office name, and the office is returned under the alias INHOSOFFICE.
            SqlStr = "SELECT H_INHOS_RECORD_FROZENCAPITAL.INHOSID,H_INHOS_RECORD_FROZENCAPITAL.CURRENTINHOSMARK,H_INHOS_RECORD_FROZENCAPITAL.DIAGNOSEID,H_INHOS_RECORD_FROZENCAPITAL.CASEID,H_INHOS_RECORD_FROZENCAPITAL.FEETYPEID,H_INHOS_RECORD_FROZENCAPITAL.SICKTYPEID,H_INHOS_RECORD_FROZENCAPITAL.ENTERHOSOFFICEID,H_INHOS_RECORD_FROZENCAPITAL.LINKMAN,H_INHOS_RECORD_FROZENCAPITAL.RELATION,H_INHOS_RECORD_FROZENCAPITAL.INHOSOFFICEID,H_INHOS_RECORD_FROZENCAPITAL.ADDRESS,H_INHOS_RECORD_FROZENCAPITAL.ENTERHOSDATE,H_INHOS_RECORD_FROZENCAPITAL.LINKMODE,H_INHOS_RECORD_FROZENCAPITAL.ENTERMODE,H_INHOS_RECORD_FROZENCAPITAL.ENTERHOSDIAGNOSEID,H_INHOS_RECORD_FROZENCAPITAL.ENTEROFFICEDATE,H_INHOS_RECORD_FROZENCAPITAL.OFFICEBEDID,T_OFFICE.OFFICE AS INHOSOFFICE,H_INHOS_RECORD_FROZENCAPITAL.BEDDATE,H_INHOS_RECORD_FROZENCAPITAL.ADVANCEMONEY,H_INHOS_RECORD_FROZENCAPITAL.TOTALCONSUMEMONEY,H_INHOS_RECORD_FROZENCAPITAL.INHOSTRACK,H_INHOS_RECORD_FROZENCAPITAL.BALANCEMONEY,H_INHOS_RECORD_FROZENCAPITAL.CLINICDOCTORID,H_INHOS_RECORD_FROZENCAPITAL.INTRODUCER,H_INHOS_RECORD_FROZENCAPITAL.CAUTIONERID,H_INHOS_RECORD_FROZENCAPITAL.INHOSPURPOSEID,H_INHOS_RECORD_FROZENCAPITAL.INHOSTIMES,H_INHOS_RECORD_FROZENCAPITAL.INHOSSTATE,H_INHOS_RECORD_FROZENCAPITAL.MOTHERID,H_INHOS_RECORD_FROZENCAPITAL.OPERATORID,H_INHOS_RECORD_FROZENCAPITAL.BESPEAKID,H_INHOS_RECORD_FROZENCAPITAL.AGE,H_INHOS_RECORD_FROZENCAPITAL.AGEUNIT,H_INHOS_RECORD_FROZENCAPITAL.TRANSACTDATE,H_INHOS_RECORD_FROZENCAPITAL.MARK,H_INHOS_RECORD_FROZENCAPITAL.CHARGEDOCTORID,H_INHOS_RECORD_FROZENCAPITAL.RELATIONTELEPHONE,H_INHOS_RECORD_FROZENCAPITAL.RELATIONPOSTCODE,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX FROM H_INHOS_RECORD_FROZENCAPITAL,T_PATIENT_INFO,T_OFFICE WHERE T_OFFICE.OFFICEID = H_INHOS_RECORD_FROZENCAPITAL.INHOSOFFICEID AND H_INHOS_RECORD_FROZENCAPITAL.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND INHOSSTATE=1 ORDER BY T_OFFICE.OFFICE ASC";
            data.ExecuteDataset(SqlStr, DSet, "H_INHOS_RECORD_FROZENCAPITAL");

            // This uses the same joins and filter as the query above, reduced to distinct office
            // name and id pairs. Each office listed here therefore has at least one row in the
            // first table, and both tables come in the same office order.
            SqlStr = "SELECT DISTINCT T_OFFICE.OFFICE AS INHOSOFFICE,INHOSOFFICEID FROM H_INHOS_RECORD_FROZENCAPITAL,T_PATIENT_INFO,T_OFFICE WHERE T_OFFICE.OFFICEID = H_INHOS_RECORD_FROZENCAPITAL.INHOSOFFICEID AND H_INHOS_RECORD_FROZENCAPITAL.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND INHOSSTATE=1 ORDER BY T_OFFICE.OFFICE ASC";
            data.ExecuteDataset(SqlStr, DSet, "INHOSOFFICE");

            return DSet;
    }


    /// <summary>
    /// 根据住院号查询病人信息
    /// </summary>
    /// <param name="InHosNo">住院号</param>
    public DataSet FindInHosInfo(string InHosNo)
    {
        string SqlStr = "";
        DataSet DSet = new DataSet();
        
        // The UNION ALL splits records by CAUTIONERID. Records with a value join T_USERS and take
        // its USERNAME as CAUTIONER, and records with null or empty CAUTIONERID get '' instead. A
        // record whose CAUTIONERID matches no T_USERS row fits neither branch and is not returned,
        // nor is one with no matching charge kind, office or patient.
        SqlStr = "SELECT * FROM (SELECT H_INHOS_RECORD_FROZENCAPITAL.*,CHARGEKIND AS FEETYPE,T_OFFICE.OFFICE AS INHOSOFFICE,USERNAME AS CAUTIONER,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.MARRIAGESTATUS,T_PATIENT_INFO.NATION,T_PATIENT_INFO.EMPLOYMENT,T_PATIENT_INFO.HOMEPLACE " +
                 " FROM H_INHOS_RECORD_FROZENCAPITAL,T_PATIENT_INFO,T_OFFICE,S_CHARGE_KIND,T_USERS WHERE T_OFFICE.OFFICEID = INHOSOFFICEID AND T_USERS.USERID = CAUTIONERID AND S_CHARGE_KIND.CHARGEKINDID = FEETYPEID AND H_INHOS_RECORD_FROZENCAPITAL.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND CAUTIONERID <> '' AND CAUTIONERID IS NOT NULL " +
                 "UNION ALL " +
                 "SELECT H_INHOS_RECORD_FROZENCAPITAL.*,CHARGEKIND AS FEETYPE,T_OFFICE.OFFICE AS INHOSOFFICE,'' AS CAUTIONER,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.MARRIAGESTATUS,T_PATIENT_INFO.NATION,T_PATIENT_INFO.EMPLOYMENT,T_PATIENT_INFO.HOMEPLACE " +
                 " FROM H_INHOS_RECORD_FROZENCAPITAL,T_PATIENT_INFO,T_OFFICE,S_CHARGE_KIND WHERE T_OFFICE.OFFICEID = INHOSOFFICEID AND (CAUTIONERID IS NULL OR CAUTIONERID = '') AND S_CHARGE_KIND.CHARGEKINDID = FEETYPEID AND H_INHOS_RECORD_FROZENCAPITAL.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID) A WHERE INHOSID=:INHOSID";
       
        // The admission number is bound as a parameter and applied to the outer query, so both
        // branches are built first and then filtered by INHOSID.
        QueryParameterCollection QueryParam = new QueryParameterCollection(1);
        QueryParam.Add(":INHOSID", InHosNo);
        try
        {
            // The result goes into a table named "H_INHOS_RECORD_FROZENCAPITAL" in a new DataSet.
            // An admission number with no match gives that table with zero rows, not an exception.
            data.ExecuteDataset(SqlStr, QueryParam, DSet, "H_INHOS_RECORD_FROZENCAPITAL");
            return DSet;
        }
        catch (Exception ex)
        {
            throw new LogonException(ex.Message, ex);
        }
    }
}
}
