/*
 * Saves and reads rows of T_CARD_FREEZE_THAW, which holds each card's lock and unlock causes,
 * dates and operators, through an injected IDataAccess. Write methods build a SqlStruct with SQL
 * text and ParamField pairs, then run it once per DataRow of a DataSet table. Read methods fill a
 * CardFreezeThawData or a plain DataSet from a parameterized query. Every method catches any
 * exception and rethrows it as LogonException, keeping the original message and inner exception.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using EntityData.His.CardClubManager;

namespace EntityDAO.His.CardClubManager
{
	/// <summary>
	///第二类IEntity。
	/// </summary>
	public	class CardFreezeThawDAO : IEntityDAO
	{
		/// <summary>
		/// Set only by the constructor; every query and command in this class goes through it.
		/// </summary>
		private IDataAccess data;

		public CardFreezeThawDAO(IDataAccess data)
		{
			this.data = data;
		}

		/// <summary>
		/// Inserts every row of the DataSet's T_CARD_FREEZE_THAW table whatever its RowState, so
		/// unchanged rows are inserted too; an empty table runs no command.
		/// </summary>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try 
			{
				SqlStruct sqlstruct = new SqlStruct();
				// Each ParamField pairs a placeholder with the column of the same name, and one
				// SqlStruct is reused for all rows; ExecuteNonQuery receives each row alongside
				// it.
				sqlstruct .SqlString  ="INSERT INTO T_CARD_FREEZE_THAW (ACCOUNT_ID,CARDID,DIAGNOSEID,LOCKCAUSE,LOCKDATE,LOCKOPERATOR,TRANSACTION_ID,UNLOCKCAUSE,UNLOCKDATE,UNLOCKOPERATOR) values (@ACCOUNT_ID,@CARDID,@DIAGNOSEID,@LOCKCAUSE,@LOCKDATE,@LOCKOPERATOR,@TRANSACTION_ID,@UNLOCKCAUSE,@UNLOCKDATE,@UNLOCKOPERATOR)";
				sqlstruct
					.ParamFields =new ParamField[] {
													   new ParamField("@ACCOUNT_ID","ACCOUNT_ID"),
													   new ParamField("@CARDID","CARDID"),
													   new ParamField("@DIAGNOSEID","DIAGNOSEID"),
													   new ParamField("@LOCKCAUSE","LOCKCAUSE"),
													   new ParamField("@LOCKDATE","LOCKDATE"),
													   new ParamField("@LOCKOPERATOR","LOCKOPERATOR"),
													   new ParamField("@TRANSACTION_ID","TRANSACTION_ID"),
													   new ParamField("@UNLOCKCAUSE","UNLOCKCAUSE"),
													   new ParamField("@UNLOCKDATE","UNLOCKDATE"),
													   new ParamField("@UNLOCKOPERATOR","UNLOCKOPERATOR")};

				// Tables[name] returns null for a missing table, so the loop then throws and the
				// catch rethrows the error as LogonException.
				foreach (DataRow row in entityData.Tables["T_CARD_FREEZE_THAW"].Rows)
				{
					data.ExecuteNonQuery(row,sqlstruct);
				}
			}
			catch (Exception ex) 
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex );
			}
		}

		/// <summary>
		/// Runs the same insert as the overload above, but reads rows from a table the caller
		/// names, so a DataSet whose table has another name can still feed T_CARD_FREEZE_THAW.
		/// </summary>
		public void insertEntity(System.Data.DataSet entityData, string tableName)
		{
			try 
			{
				SqlStruct sqlstruct = new SqlStruct();
				sqlstruct .SqlString  ="INSERT INTO T_CARD_FREEZE_THAW (ACCOUNT_ID,CARDID,DIAGNOSEID,LOCKCAUSE,LOCKDATE,LOCKOPERATOR,TRANSACTION_ID,UNLOCKCAUSE,UNLOCKDATE,UNLOCKOPERATOR) values (@ACCOUNT_ID,@CARDID,@DIAGNOSEID,@LOCKCAUSE,@LOCKDATE,@LOCKOPERATOR,@TRANSACTION_ID,@UNLOCKCAUSE,@UNLOCKDATE,@UNLOCKOPERATOR)";
				sqlstruct
					.ParamFields =new ParamField[] {
													   new ParamField("@ACCOUNT_ID","ACCOUNT_ID"),
													   new ParamField("@CARDID","CARDID"),
													   new ParamField("@DIAGNOSEID","DIAGNOSEID"),
													   new ParamField("@LOCKCAUSE","LOCKCAUSE"),
													   new ParamField("@LOCKDATE","LOCKDATE"),
													   new ParamField("@LOCKOPERATOR","LOCKOPERATOR"),
													   new ParamField("@TRANSACTION_ID","TRANSACTION_ID"),
													   new ParamField("@UNLOCKCAUSE","UNLOCKCAUSE"),
													   new ParamField("@UNLOCKDATE","UNLOCKDATE"),
													   new ParamField("@UNLOCKOPERATOR","UNLOCKOPERATOR")};

				foreach (DataRow row in entityData.Tables[tableName].Rows)
				{
					data.ExecuteNonQuery(row,sqlstruct);
				}
			}
			catch (Exception ex) 
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex );
			}
		} 

		/// <summary>
		/// Runs one UPDATE keyed by TRANSACTION_ID for each changed row of the named table; it does
		/// not branch on RowState, so added rows also get this UPDATE rather than an INSERT.
		/// </summary>
		public void updateEntity(System.Data.DataSet entityData,string tableName)
		{
			try 
			{
				SqlStruct sqlstruct = new SqlStruct();		
					
                    // ACCOUNT_ID is not in the SET list, so this overload leaves it as stored;
                    // TRANSACTION_ID appears only in the WHERE clause.
                    sqlstruct.SqlString ="UPDATE T_CARD_FREEZE_THAW SET CARDID=@CARDID,DIAGNOSEID=@DIAGNOSEID,LOCKCAUSE=@LOCKCAUSE,LOCKDATE=@LOCKDATE,LOCKOPERATOR=@LOCKOPERATOR,UNLOCKCAUSE=@UNLOCKCAUSE,UNLOCKDATE=@UNLOCKDATE,UNLOCKOPERATOR=@UNLOCKOPERATOR WHERE TRANSACTION_ID=@TRANSACTION_ID";
                    sqlstruct.ParamFields =new ParamField[] {
													   new ParamField("@ACCOUNT_ID","ACCOUNT_ID"),
													   new ParamField("@CARDID","CARDID"),
													   new ParamField("@DIAGNOSEID","DIAGNOSEID"),
													   new ParamField("@LOCKCAUSE","LOCKCAUSE"),
													   new ParamField("@LOCKDATE","LOCKDATE"),
													   new ParamField("@LOCKOPERATOR","LOCKOPERATOR"),
													   new ParamField("@TRANSACTION_ID","TRANSACTION_ID"),
													   new ParamField("@UNLOCKCAUSE","UNLOCKCAUSE"),
													   new ParamField("@UNLOCKDATE","UNLOCKDATE"),
													   new ParamField("@UNLOCKOPERATOR","UNLOCKOPERATOR")};
						// GetChanges keeps only added, modified and deleted rows; when nothing is
						// pending it returns null, and the resulting exception is rethrown as
						// LogonException.
						foreach (DataRow row in entityData.GetChanges().Tables[tableName].Rows)
						{
							data.ExecuteNonQuery(row,sqlstruct);
						}
			}
			catch (Exception ex) 
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex );
			}
		}

		/// <summary>
		/// Applies the pending changes in T_CARD_FREEZE_THAW by RowState: Added rows are inserted,
		/// Deleted rows are removed by TRANSACTION_ID, and Modified rows are updated in every
		/// column, ACCOUNT_ID included. Rows run in table order, one command each.
		/// </summary>
		public void updateEntity(System.Data.DataSet entityData)
		{
			try 
			{
				// One SqlStruct is shared by all rows; each case sets both SqlString and
				// ParamFields before executing, so a row never runs with the previous row's
				// statement.
				SqlStruct sqlstruct = new SqlStruct();					
	
				foreach (DataRow row in entityData.GetChanges().Tables["T_CARD_FREEZE_THAW"].Rows)
				{
					// GetChanges leaves out Unchanged rows, so only the three cases below can act.
					switch(row.RowState) 
					{
						case DataRowState.Added :
                                sqlstruct.SqlString ="INSERT INTO T_CARD_FREEZE_THAW (ACCOUNT_ID,CARDID,DIAGNOSEID,LOCKCAUSE,LOCKDATE,LOCKOPERATOR,TRANSACTION_ID,UNLOCKCAUSE,UNLOCKDATE,UNLOCKOPERATOR) values (@ACCOUNT_ID,@CARDID,@DIAGNOSEID,@LOCKCAUSE,@LOCKDATE,@LOCKOPERATOR,@TRANSACTION_ID,@UNLOCKCAUSE,@UNLOCKDATE,@UNLOCKOPERATOR)";
                                sqlstruct.ParamFields =new ParamField[] {																			   
																			   new ParamField("@ACCOUNT_ID","ACCOUNT_ID"),
																			   new ParamField("@CARDID","CARDID"),
																			   new ParamField("@DIAGNOSEID","DIAGNOSEID"),
																			   new ParamField("@LOCKCAUSE","LOCKCAUSE"),
																			   new ParamField("@LOCKDATE","LOCKDATE"),
																			   new ParamField("@LOCKOPERATOR","LOCKOPERATOR"),
																			   new ParamField("@TRANSACTION_ID","TRANSACTION_ID"),
																			   new ParamField("@UNLOCKCAUSE","UNLOCKCAUSE"),
																			   new ParamField("@UNLOCKDATE","UNLOCKDATE"),
																			   new ParamField("@UNLOCKOPERATOR","UNLOCKOPERATOR")};																				
								data.ExecuteNonQuery(row,sqlstruct);
					            break;

						case DataRowState.Deleted :
						        sqlstruct.SqlString ="DELETE T_CARD_FREEZE_THAW WHERE TRANSACTION_ID=@TRANSACTION_ID";
                                sqlstruct.ParamFields =new ParamField[] { new ParamField("@TRANSACTION_ID","TRANSACTION_ID") };						
								// A Deleted row's current values cannot be read, so RejectChanges
								// restores its original values; this gives a readable
								// TRANSACTION_ID and has to come before ExecuteNonQuery. It acts
								// on the row from GetChanges's result, not on the caller's
								// DataSet.
								row.RejectChanges();
								data.ExecuteNonQuery(row,sqlstruct);
						        break;

						case DataRowState.Modified :
               
                                sqlstruct.SqlString ="UPDATE T_CARD_FREEZE_THAW SET ACCOUNT_ID=@ACCOUNT_ID,CARDID=@CARDID,DIAGNOSEID=@DIAGNOSEID,LOCKCAUSE=@LOCKCAUSE,LOCKDATE=@LOCKDATE,LOCKOPERATOR=@LOCKOPERATOR,UNLOCKCAUSE=@UNLOCKCAUSE,UNLOCKDATE=@UNLOCKDATE,UNLOCKOPERATOR=@UNLOCKOPERATOR WHERE TRANSACTION_ID=@TRANSACTION_ID";
                                // Placeholders follow their order in the SQL, with TRANSACTION_ID
                                // last for the WHERE clause.
                                sqlstruct.ParamFields =new ParamField[] {																			 
																			   new ParamField("@ACCOUNT_ID","ACCOUNT_ID"),
																			   new ParamField("@CARDID","CARDID"),
																			   new ParamField("@DIAGNOSEID","DIAGNOSEID"),
																			   new ParamField("@LOCKCAUSE","LOCKCAUSE"),
																			   new ParamField("@LOCKDATE","LOCKDATE"),
																			   new ParamField("@LOCKOPERATOR","LOCKOPERATOR"),																			   
																			   new ParamField("@UNLOCKCAUSE","UNLOCKCAUSE"),
																			   new ParamField("@UNLOCKDATE","UNLOCKDATE"),
																			   new ParamField("@UNLOCKOPERATOR","UNLOCKOPERATOR"),
																			   new ParamField("@TRANSACTION_ID","TRANSACTION_ID")};
								data.ExecuteNonQuery(row,sqlstruct);
						        break;
					}
				}
			}
			catch (Exception ex) 
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex );
			}
		}

		/// <summary>
		/// Deletes one record for each row of T_CARD_FREEZE_THAW in the DataSet, matching only on
		/// TRANSACTION_ID; the row's other columns are not used.
		/// </summary>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try 
			{
				SqlStruct sqlstruct = new SqlStruct();
                sqlstruct.SqlString ="DELETE T_CARD_FREEZE_THAW WHERE TRANSACTION_ID=@TRANSACTION_ID";
                sqlstruct.ParamFields =new ParamField[] { new ParamField("@TRANSACTION_ID","TRANSACTION_ID") };
				foreach (DataRow row in entityData.Tables["T_CARD_FREEZE_THAW"].Rows)
				{
					data.ExecuteNonQuery(row,sqlstruct);				
				}
			}
			catch (Exception ex) 
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex );
			}
		}
		
		/// <summary>
		/// Fetches the record whose TRANSACTION_ID equals the key into a new CardFreezeThawData,
		/// under the table name T_CARD_FREEZE_THAW, and returns it.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)  
		{
			try 
			{
				SqlStruct sqlstruct = new SqlStruct();
				string sqlString ="";
				QueryParameterCollection parames;
				CardFreezeThawData cardFreezeThawData = new CardFreezeThawData();
				// ACCOUNT_ID is not selected, so it stays unfilled in the returned rows.
				sqlString ="SELECT T_CARD_FREEZE_THAW.CARDID,T_CARD_FREEZE_THAW.DIAGNOSEID,T_CARD_FREEZE_THAW.LOCKCAUSE,T_CARD_FREEZE_THAW.LOCKDATE,T_CARD_FREEZE_THAW.LOCKOPERATOR,T_CARD_FREEZE_THAW.TRANSACTION_ID,T_CARD_FREEZE_THAW.UNLOCKCAUSE,T_CARD_FREEZE_THAW.UNLOCKDATE,T_CARD_FREEZE_THAW.UNLOCKOPERATOR from T_CARD_FREEZE_THAW WHERE TRANSACTION_ID=@TRANSACTION_ID";
                parames = new QueryParameterCollection(1);
				parames.Add("@TRANSACTION_ID", strKeyValue);
                data.ExecuteDataset(sqlString, parames, cardFreezeThawData, "T_CARD_FREEZE_THAW");

				return cardFreezeThawData ;
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex );
			}
		}

		/// <summary>
		/// Only KeyValue[0] is used as the TRANSACTION_ID, and any further items are ignored; an
		/// empty list throws ArgumentOutOfRangeException, which is rethrown as LogonException.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey( System.Collections.ArrayList KeyValue ) 
		{
			try 
			{
				SqlStruct sqlstruct = new SqlStruct();
				string sqlString = "";
				QueryParameterCollection parames;
				CardFreezeThawData cardFreezeThawData = new CardFreezeThawData();
				sqlString ="SELECT T_CARD_FREEZE_THAW.CARDID,T_CARD_FREEZE_THAW.DIAGNOSEID,T_CARD_FREEZE_THAW.LOCKCAUSE,T_CARD_FREEZE_THAW.LOCKDATE,T_CARD_FREEZE_THAW.LOCKOPERATOR,T_CARD_FREEZE_THAW.TRANSACTION_ID,T_CARD_FREEZE_THAW.UNLOCKCAUSE,T_CARD_FREEZE_THAW.UNLOCKDATE,T_CARD_FREEZE_THAW.UNLOCKOPERATOR from T_CARD_FREEZE_THAW WHERE TRANSACTION_ID=@TRANSACTION_ID";
                parames = new QueryParameterCollection(1);
                parames.Add("@TRANSACTION_ID", KeyValue[0]);
                data.ExecuteDataset(sqlString, parames, cardFreezeThawData, "T_CARD_FREEZE_THAW");

				return cardFreezeThawData ;
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex );
			}
		}

        #region Methods

        /// <summary>
        /// 激活卡／解冻受理 查询时根据CardID关联表查询
        /// </summary>
        public DataSet SelectPatientAndCardInfoByAccount_ID_FREEZE_THAW(string CardID)
        {
            // Joins card, patient, card type and freeze/thaw rows for one card. TCA is matched by
            // CARDID, then joined to TCFT by ACCOUNT_ID, to TPI by DIAGNOSEID and to TCT by
            // TYPE_NO, and only cards with CIRCUIT_STATE = 1 are kept.
            string stringSql = "";
            CardFreezeThawData dataSet = new CardFreezeThawData();          
            try
            {
                SqlStruct sqlstruct = new SqlStruct();
                // The join on ACCOUNT_ID gives one row per freeze/thaw record of the account: an
                // account with three such records returns three rows that repeat the same card and
                // patient fields.
                stringSql = " SELECT  TCA.CARDID,TCA.BALANCE,TCA.PROVIDECARDDATE,TCA.CARDVALIDDATE,TCA.TYPEID,TCA.CIRCUIT_STATE," +
                "MODEID,TCA.AUDITING_STATE,TCA.ACCOUNT_ID, TCA.OPERATOR,TCA.PASSWORD,TCA.LASTPASSWORDCHANGEDDATE,TCA.LASTLOGINDATE,TCA.CARD_SCORE,TCA.MOTHER_CARDID," +
                " TPI. DIAGNOSEID,TPI. PATIENTNAME,TPI.SEX , TPI.AGE, TPI.EMPLOYMENT, " +
                " TPI.NATION,  TPI.MARRIAGESTATUS, TPI.TELEPHONE, TPI. UNITTELEPHONE, TPI. BIRTHDAY, TPI.IDENTITYNAME,TPI. IDENTITYCARD," +
                " TPI.WORKUNIT, TPI. HOMEPLACE,TPI.ADDRESS, TPI.POSTALCODE,TPI.REGISTEREDADDRESS," +
                " TCT.TYPE_NO,TCT.TYPE_NAME,TCT.FEES,TCT.INTERNAL_AUDITING,TCT.INTERNAL_AUDITING_NAME,TCT.USEFUL_LIFE,TCT.USEFUL_LIFE_UNIT,TCT.INITIAL_COST,TCT.IS_SET_PWD, " +
                " TCFT.LOCKCAUSE,TCFT.LOCKDATE,TCFT.LOCKOPERATOR,TCFT.UNLOCKCAUSE,TCFT.UNLOCKDATE,TCFT.UNLOCKOPERATOR,TCFT.TRANSACTION_ID " +
                "   FROM T_CARD_AUTHORIZATION  TCA,T_PATIENT_INFO  TPI,T_CARD_TYPES  TCT , T_CARD_FREEZE_THAW  TCFT " +
                "  WHERE TCA.CARDID = :CARDID " +
                " AND TCA.ACCOUNT_ID= TCFT.ACCOUNT_ID AND TCA.DIAGNOSEID = TPI.DIAGNOSEID" +
                " AND TCT.TYPE_NO = TCA.TYPEID " +
                " AND TCA.CIRCUIT_STATE=1";

                // This query uses the :CARDID placeholder rather than the @ style used elsewhere,
                // and the name passed to Add must match it.
                QueryParameterCollection parames = new QueryParameterCollection(1);
                parames.Add(":CARDID", CardID);
                // Rows are stored under the table name T_CARD_FREEZE_THAW even though most columns
                // come from the other joined tables.
                data.ExecuteDataset(stringSql, parames, dataSet, "T_CARD_FREEZE_THAW");

                return dataSet;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Finds patients who have a linked card, by name or by identity card number. patientname
        /// takes precedence, and id is used only when the name equals String.Empty.
        /// </summary>
        public DataSet QueryInformationWithNoCard(string patientname, string id)
        {
            string stringSql = "";            
            DataSet dsConditionPatientInfo = new DataSet();
            QueryParameterCollection parames = new QueryParameterCollection(1);
            try
            {
                if (patientname != String.Empty)
                {
                    stringSql = "SELECT TPI.*,TCA.CARDID AS STRCARDID,TCA.ACCOUNT_ID AS STRACCOUNTID FROM T_PATIENT_INFO TPI, T_CARD_AUTHORIZATION TCA WHERE TCA.DIAGNOSEID=TPI.DIAGNOSEID AND PATIENTNAME LIKE @PATIENTNAME ";
                    // Wraps the name in % for a contains match: "Li" becomes "%Li%". A null name
                    // also takes this branch and becomes "%%".
                    parames.Add("@PATIENTNAME", "%" + patientname + "%");
                }
                else if (id != string.Empty)
                {
                    // Exact match on IDENTITYCARD.
                    stringSql = "SELECT TPI.*,TCA.CARDID AS STRCARDID,TCA.ACCOUNT_ID AS STRACCOUNTID FROM T_PATIENT_INFO TPI, T_CARD_AUTHORIZATION TCA WHERE TCA.DIAGNOSEID=TPI.DIAGNOSEID AND IDENTITYCARD=@ID ";
                    parames.Add("@ID", id);
                }
                // When both arguments are empty, neither branch sets the query, so stringSql is
                // passed as an empty string; results go into a plain DataSet with an empty table
                // name.
                data.ExecuteDataset(stringSql, parames, dsConditionPatientInfo,"");

                return dsConditionPatientInfo;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }

        #endregion
	}
}
