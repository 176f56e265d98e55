/*
 * Runs an expiry-date query over stock held in the list-drug and medic storage tables and returns
 * the rows in a DataSet. PeriodOfValidityQuary first picks a scope from officeID and officeType.
 * It then picks the SQL dialect from the configured database type, binds the cutoff date (and the
 * office ID when scoped) and fills a new DataSet through the shared data object. Every variant
 * keeps only rows with a positive amount whose expiry is on or before the cutoff, sorted by
 * office, with a computed days-remaining column.
 */
namespace EntityDAO.His.Storeroom
{
	// 药品、器械有效期查询
	public partial class MedicStorageDAO:Sylatro.Framework.IEntityDAO
	{
		/// <summary>
		/// validityDays is a cutoff date, not a day count. A row is returned when its expiry is at
		/// or before it, so passing today plus 30 days lists stock expiring within a month plus
		/// anything already expired. The computed VALIDITYDAYS column is expiry minus today: for
		/// example 10 for stock expiring ten days ahead, and -3 for stock that expired three days
		/// ago.
		/// </summary>
		public System.Data.DataSet PeriodOfValidityQuary(string officeID,string officeType,System.DateTime validityDays )
		{
			string sqlStrMedic = string.Empty;
			// The same DataSet instance is handed to ExecuteDataset in whichever branch runs and
			// is then returned, so the caller receives whatever that call puts into it.
			System.Data.DataSet resulDataSet = new System.Data.DataSet();
			try
			{
				// Only an exact, case-sensitive match on "All" queries every office, and that path
				// ignores officeType. Any other value, including null, takes the single-office
				// path and is bound as :OFFICEID.
				if(officeID == "All")
				{
					// The SqlServer test reads PersistenceProperty.DatabaseType, while the Oracle
					// test reads this.data.DatabaseType. Any type matching neither gets the
					// DAYS/CURRENT DATE syntax.
					if(Sylatro.Data.PersistenceProperty.DatabaseType == Sylatro.Data.DatabaseType.SqlServer)
					{
						// UNION ALL stacks two stock tables: list-drug stock joined to offices on
						// DRUGSTOREID, and medic stock joined on PHARMACYID. PERIODVALIDITY is
						// aliased as VALIDITY so both halves share column names, and ORDER BY
						// OFFICE sorts the combined rows. datediff(day, ...) counts midnight
						// boundaries, so an expiry at any time tomorrow gives 1. Unlike the other
						// dialects here, this variant returns no BANSELL column.
						sqlStrMedic = "SELECT datediff(day,getdate(),VALIDITY)  VALIDITYDAYS,"+
							"T_OFFICE.OFFICE,T_CODEX.LEECHDOMCLASS,T_LISTDRUG_STORAGE.LEECHDOMNO,"+
							"T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,PACK,AMOUNT,UNIT,BATCHNO,VALIDITY "+ 
							" FROM T_LISTDRUG_STORAGE,T_CODEX_DETAIL,T_OFFICE,T_CODEX "+
							" WHERE T_LISTDRUG_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "+ 
							" AND  T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO "+
							" AND T_LISTDRUG_STORAGE.DRUGSTOREID = T_OFFICE.OFFICEID AND AMOUNT > 0 AND VALIDITY <= :VALIDITYDAYS "+  
							" UNION ALL " +
							"SELECT datediff(day,getdate(),PERIODVALIDITY)  "+
							" VALIDITYDAYS,T_OFFICE.OFFICE,T_CODEX.LEECHDOMCLASS,T_MEDIC_STORAGE.LEECHDOMNO, "+
							"T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,PACK,AMOUNT,UNIT,BATCHNO, PERIODVALIDITY  "+
							"VALIDITY FROM T_MEDIC_STORAGE,T_CODEX_DETAIL,T_OFFICE,T_CODEX "+  
							"WHERE T_MEDIC_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO  "+
							"AND  T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND T_MEDIC_STORAGE.PHARMACYID = T_OFFICE.OFFICEID "+ 
							"AND AMOUNT > 0 AND PERIODVALIDITY <= :VALIDITYDAYS ORDER BY OFFICE";
					}
					else if(this.data.DatabaseType == Sylatro.Data.DatabaseType.Oracle)
					{
						// The expiry is cut to midnight through to_char/to_date, then sysdate
						// (including its time) is subtracted and trunc drops the fraction.
						// Example: expiry two days ahead, now 15:00, gives 1.375 and then 1. The
						// first half also joins T_COUNT_STORAGE on store and item, so list-drug
						// rows without a matching count row are left out; the second half has no
						// such join.
						sqlStrMedic = "SELECT trunc(to_date(to_char(VALIDITY,'yyyy-mm-dd'),'yyyy-MM-dd') - sysdate) VALIDITYDAYS,"+
							"T_OFFICE.OFFICE,T_CODEX.LEECHDOMCLASS,T_LISTDRUG_STORAGE.LEECHDOMNO,"+
							"T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,PACK,T_LISTDRUG_STORAGE.AMOUNT,UNIT,BATCHNO,VALIDITY "+ 
							",BANSELL " +
							" FROM T_LISTDRUG_STORAGE,T_CODEX_DETAIL,T_OFFICE,T_CODEX,T_COUNT_STORAGE "+
							" WHERE T_LISTDRUG_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "+ 
							" AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO "+
							" AND T_LISTDRUG_STORAGE.DRUGSTOREID = T_COUNT_STORAGE.DRUGSTOREID "+
							" AND T_COUNT_STORAGE.LEECHDOMNO = T_LISTDRUG_STORAGE.LEECHDOMNO "+
							" AND T_LISTDRUG_STORAGE.DRUGSTOREID = T_OFFICE.OFFICEID AND T_LISTDRUG_STORAGE.AMOUNT > 0 AND VALIDITY <= :VALIDITYDAYS "+  
							" UNION ALL " +
							"SELECT trunc(to_date(to_char(PERIODVALIDITY,'yyyy-mm-dd'),'yyyy-MM-dd') - sysdate) "+
							" VALIDITYDAYS,T_OFFICE.OFFICE,T_CODEX.LEECHDOMCLASS,T_MEDIC_STORAGE.LEECHDOMNO, "+
							"T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,PACK,AMOUNT,UNIT,BATCHNO,to_DATE(to_char(PERIODVALIDITY,'yyyy-MM-dd'),'yyyy-MM-dd') VALIDITY,BANSELL  "+
							" FROM T_MEDIC_STORAGE,T_CODEX_DETAIL,T_OFFICE,T_CODEX "+  
							"WHERE T_MEDIC_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO  "+
							"AND  T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND T_MEDIC_STORAGE.PHARMACYID = T_OFFICE.OFFICEID "+ 
							"AND AMOUNT > 0 AND PERIODVALIDITY <= :VALIDITYDAYS ORDER BY OFFICE";
					}
					else
					{
						// DAYS(x) - DAYS(CURRENT DATE) is a whole calendar-day difference that
						// ignores time of day. DATE(PERIODVALIDITY) drops the time from the second
						// half's VALIDITY. As with Oracle, only the list-drug half joins
						// T_COUNT_STORAGE.
						sqlStrMedic = "SELECT DAYS(VALIDITY) - DAYS(CURRENT DATE)  "+
							"VALIDITYDAYS,T_OFFICE.OFFICE,T_CODEX.LEECHDOMCLASS,T_LISTDRUG_STORAGE.LEECHDOMNO,"+
							"T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,PACK,T_LISTDRUG_STORAGE.AMOUNT,UNIT,BATCHNO,VALIDITY "+ 
							",BANSELL " +
							" FROM T_LISTDRUG_STORAGE,T_CODEX_DETAIL,T_OFFICE,T_CODEX,T_COUNT_STORAGE "+
							" WHERE T_LISTDRUG_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "+ 
							" AND T_LISTDRUG_STORAGE.DRUGSTOREID = T_COUNT_STORAGE.DRUGSTOREID "+
							" AND T_COUNT_STORAGE.LEECHDOMNO = T_LISTDRUG_STORAGE.LEECHDOMNO "+
							" AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO "+
							" AND T_LISTDRUG_STORAGE.DRUGSTOREID = T_OFFICE.OFFICEID AND T_LISTDRUG_STORAGE.AMOUNT > 0 AND VALIDITY <= :VALIDITYDAYS "+  
							" UNION ALL " +
							"SELECT DAYS(PERIODVALIDITY) - DAYS(CURRENT DATE) "+
							" VALIDITYDAYS,T_OFFICE.OFFICE,T_CODEX.LEECHDOMCLASS,T_MEDIC_STORAGE.LEECHDOMNO, "+
							"T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,PACK,AMOUNT,UNIT,BATCHNO,DATE(PERIODVALIDITY) "+
							" VALIDITY,BANSELL  "+
							"FROM T_MEDIC_STORAGE,T_CODEX_DETAIL,T_OFFICE,T_CODEX "+  
							"WHERE T_MEDIC_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO  "+
							"AND  T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND T_MEDIC_STORAGE.PHARMACYID = T_OFFICE.OFFICEID "+ 
							"AND AMOUNT > 0 AND PERIODVALIDITY <= :VALIDITYDAYS ORDER BY OFFICE";
					}
					// Only the cutoff is bound here, because the all-offices SQL has no :OFFICEID
					// placeholder.
					Sylatro.Data.QueryParameterCollection paramsA =new Sylatro.Data.QueryParameterCollection(1);
					paramsA.Add(":VALIDITYDAYS",validityDays);
					this.data.ExecuteDataset(sqlStrMedic,paramsA,resulDataSet);
				}
				else
				{
					// A scoped query reads one table. officeType "药房" selects list-drug stock
					// keyed by DRUGSTOREID; any other value selects medic stock keyed by
					// PHARMACYID. An office ID with no rows in the chosen table gives an empty
					// result, not an error.
					if(officeType == "药房")
					{
						if(Sylatro.Data.PersistenceProperty.DatabaseType == Sylatro.Data.DatabaseType.SqlServer)
						{
							// Single-office variants also return the database's current time as
							// DATENOW, so each row carries the clock that VALIDITYDAYS was
							// computed against.
							sqlStrMedic = "SELECT datediff(day,getdate(),VALIDITY)  "+
								"VALIDITYDAYS,T_OFFICE.OFFICE,T_CODEX.LEECHDOMCLASS,T_LISTDRUG_STORAGE.LEECHDOMNO,"+
								"T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,PACK,AMOUNT,UNIT,BATCHNO,VALIDITY"+ 
								",getdate()  DATENOW "+
								"FROM T_LISTDRUG_STORAGE,T_CODEX_DETAIL,T_OFFICE,T_CODEX "+ 
								"WHERE T_LISTDRUG_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "+
								"AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND T_LISTDRUG_STORAGE.DRUGSTOREID = T_OFFICE.OFFICEID "+ 
								"AND T_OFFICE.OFFICEID = :OFFICEID AND AMOUNT > 0 AND VALIDITY <= :VALIDITYDAYS ORDER BY OFFICE";
						}
						else if(this.data.DatabaseType == Sylatro.Data.DatabaseType.Oracle)
						{
							sqlStrMedic = "SELECT trunc(to_date(to_char(VALIDITY,'yyyy-mm-dd'),'yyyy-MM-dd') - sysdate)  VALIDITYDAYS,"+
								"T_OFFICE.OFFICE,T_CODEX.LEECHDOMCLASS,T_LISTDRUG_STORAGE.LEECHDOMNO,"+
								"T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,PACK,T_LISTDRUG_STORAGE.AMOUNT,UNIT,BATCHNO,VALIDITY "+
								",SYSDATE  DATENOW,BANSELL " +
								" FROM T_LISTDRUG_STORAGE,T_CODEX_DETAIL,T_OFFICE,T_CODEX,T_COUNT_STORAGE "+ 
								"WHERE T_LISTDRUG_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "+
								"AND T_LISTDRUG_STORAGE.DRUGSTOREID = T_COUNT_STORAGE.DRUGSTOREID " +
								"AND T_COUNT_STORAGE.LEECHDOMNO = T_LISTDRUG_STORAGE.LEECHDOMNO " +
								"AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO "+ 
								"AND T_LISTDRUG_STORAGE.DRUGSTOREID = T_OFFICE.OFFICEID  AND T_OFFICE.OFFICEID = :OFFICEID "+
								"AND T_LISTDRUG_STORAGE.AMOUNT > 0 AND VALIDITY <= :VALIDITYDAYS ORDER BY OFFICE";
						}
						else
						{
							sqlStrMedic = "SELECT DAYS(VALIDITY) - DAYS(CURRENT DATE) "+ 
								" VALIDITYDAYS,T_OFFICE.OFFICE,T_CODEX.LEECHDOMCLASS,T_LISTDRUG_STORAGE.LEECHDOMNO,"+
								"T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,PACK,T_LISTDRUG_STORAGE.AMOUNT,UNIT,BATCHNO,VALIDITY "+
								",CURRENT DATE  DATENOW,BANSELL " +
								" FROM T_LISTDRUG_STORAGE,T_CODEX_DETAIL,T_OFFICE,T_CODEX,T_COUNT_STORAGE "+ 
								"WHERE T_LISTDRUG_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "+
								"AND T_LISTDRUG_STORAGE.DRUGSTOREID = T_COUNT_STORAGE.DRUGSTOREID " +
								"AND T_COUNT_STORAGE.LEECHDOMNO = T_LISTDRUG_STORAGE.LEECHDOMNO " +
								"AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO "+ 
								"AND T_LISTDRUG_STORAGE.DRUGSTOREID = T_OFFICE.OFFICEID  AND T_OFFICE.OFFICEID = :OFFICEID "+
								"AND T_LISTDRUG_STORAGE.AMOUNT > 0 AND VALIDITY <= :VALIDITYDAYS ORDER BY OFFICE";
						}
						
						// Both placeholders used by the scoped SQL are bound here, and the
						// constructor argument matches the number of Add calls.
						Sylatro.Data.QueryParameterCollection paramsA =new Sylatro.Data.QueryParameterCollection(2);
						paramsA.Add(":OFFICEID",officeID);
						paramsA.Add(":VALIDITYDAYS",validityDays);
						this.data.ExecuteDataset(sqlStrMedic,paramsA,resulDataSet);
					}
					else
					{
						if(Sylatro.Data.PersistenceProperty.DatabaseType == Sylatro.Data.DatabaseType.SqlServer)
						{
							// Aliasing PERIODVALIDITY as VALIDITY gives this branch the same
							// column names as the "药房" branch.
							sqlStrMedic = "SELECT datediff(day,getdate(),PERIODVALIDITY)  VALIDITYDAYS,"+
								"T_OFFICE.OFFICE,T_CODEX.LEECHDOMCLASS,T_MEDIC_STORAGE.LEECHDOMNO,"+
								"T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,PACK,AMOUNT,UNIT,BATCHNO,"+ 
								"PERIODVALIDITY  VALIDITY,getdate()  DATENOW "+
								"FROM T_MEDIC_STORAGE,T_CODEX_DETAIL,T_OFFICE,T_CODEX "+ 
								"WHERE T_MEDIC_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "+
								"AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND T_MEDIC_STORAGE.PHARMACYID = T_OFFICE.OFFICEID "+ 
								"AND T_OFFICE.OFFICEID = :OFFICEID AND AMOUNT > 0 AND PERIODVALIDITY <= :VALIDITYDAYS ORDER BY OFFICE";
						}
						else if(this.data.DatabaseType == Sylatro.Data.DatabaseType.Oracle)
						{
                            // Here VALIDITY is cut to midnight, while the "药房" Oracle branch
                            // returns VALIDITY with its stored time.
                            sqlStrMedic = "SELECT trunc(to_date(to_char(PERIODVALIDITY,'yyyy-mm-dd'),'yyyy-MM-dd') - sysdate)  VALIDITYDAYS,"+
								"T_OFFICE.OFFICE,T_CODEX.LEECHDOMCLASS,T_MEDIC_STORAGE.LEECHDOMNO,"+
								"T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,PACK,AMOUNT,UNIT,BATCHNO,"+
								"to_DATE(to_char(PERIODVALIDITY,'yyyy-MM-dd'),'yyyy-MM-dd')  VALIDITY,sysDATE DATENOW,BANSELL FROM T_MEDIC_STORAGE,T_CODEX_DETAIL,T_OFFICE,T_CODEX "+ 
								"WHERE T_MEDIC_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "+
								"AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO "+
								"AND T_MEDIC_STORAGE.PHARMACYID = T_OFFICE.OFFICEID "+
								"AND T_OFFICE.OFFICEID = :OFFICEID AND AMOUNT > 0 AND PERIODVALIDITY <= :VALIDITYDAYS ORDER BY OFFICE";
						}
						else
						{
							sqlStrMedic = "SELECT DAYS(PERIODVALIDITY) - DAYS(CURRENT DATE)  "+
								"VALIDITYDAYS,T_OFFICE.OFFICE,T_CODEX.LEECHDOMCLASS,T_MEDIC_STORAGE.LEECHDOMNO,"+
								"T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,PACK,AMOUNT,UNIT,BATCHNO,"+
								"DATE(PERIODVALIDITY)  VALIDITY,CURRENT DATE  DATENOW,BANSELL "+ 
								"FROM T_MEDIC_STORAGE,T_CODEX_DETAIL,T_OFFICE,T_CODEX "+ 
								"WHERE T_MEDIC_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "+
								"AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO "+
								"AND T_MEDIC_STORAGE.PHARMACYID = T_OFFICE.OFFICEID "+
								"AND T_OFFICE.OFFICEID = :OFFICEID AND AMOUNT > 0 AND PERIODVALIDITY <= :VALIDITYDAYS ORDER BY OFFICE";
						}
						
						// Same binding as the "药房" branch. The SQL strings of the two scoped
						// branches differ only in table, key column and date expressions.
						Sylatro.Data.QueryParameterCollection paramsA =new Sylatro.Data.QueryParameterCollection(2);
						paramsA.Add(":OFFICEID",officeID);
						paramsA.Add(":VALIDITYDAYS",validityDays);
						this.data.ExecuteDataset(sqlStrMedic,paramsA,resulDataSet);
					}
				}
				return resulDataSet;
			}
			catch(System.Exception e)
			{
				// Any exception raised while building or running the query, including database
				// errors, is rethrown as LogonException. The original message is kept and the
				// original exception becomes the inner exception, so callers catching the original
				// exception type will not catch it here.
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
	}
}
