/*
 * Reads and writes rows of the D_GATHERING_MASTER table through the IDataAccess held in the data
 * field, which every method uses and none replaces. The three DataSet methods walk the rows of the
 * D_GATHERING_MASTER table inside the given DataSet. They pair each row with a SqlStruct holding a
 * fixed Oracle statement and a list of ParamField bindings, and updateEntity picks INSERT, DELETE
 * or UPDATE from each changed row's RowState. The remaining methods build a
 * QueryParameterCollection of bind values and fill either a new GatheringMasterData or a plain
 * DataSet; several of them join T_OPERATOR to add OPERATORNAME and CODENO. Each method catches any
 * exception and rethrows it as a LogonException with the same message and the original as inner
 * exception.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using Sylatro.Framework;

namespace EntityDAO.His.Clinic
{
	/// <summary>
	/// 日结主表
	/// </summary>
	public class GatheringMasterDAO : IEntityDAO
	{
		/// <summary>
		/// Shared data-access object for every query and command; only the one-argument constructor
		/// sets it, and it stays null otherwise.
		/// </summary>
		IDataAccess data;
		/// <summary>
		/// Leaves data null, so any later method call fails with a NullReferenceException, which
		/// that method's catch turns into a LogonException.
		/// </summary>
		public GatheringMasterDAO()
		{
		}
		/// <summary>
		/// Stores the given IDataAccess for all later calls; there is no null check here, so a null
		/// argument only shows up at the first query.
		/// </summary>
		public GatheringMasterDAO(Sylatro.Data.IDataAccess data)
		{
			this.data = data;
		}

		#region IEntityDAO 成员
		/// <summary>
		/// Sends an INSERT for every row of the D_GATHERING_MASTER table, whatever its RowState;
		/// unlike updateEntity it does not look at which rows changed. If the DataSet has no table
		/// of that name, Tables returns null and the loop throws, which ends as a LogonException.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// The statement names 39 columns. Adding a column means touching the column list,
				// the values list and the ParamField array below together, and the same INSERT in
				// the Added branch of updateEntity must be kept in step.
				string SqlStr = "INSERT INTO D_GATHERING_MASTER (DIAGNOSISMONEY,ENDDATE,ENDINVOICE,GATHERINGID,HANGMONEY,INFACTMONEY,INVOICECOUNT,INVOICESEGMENT,NULLITYCOUNT,NULLITYINVOICE,NULLITYMONEY,NULLITYPAYMENT,OPERATEDATE,OPERATORID,PAYMENTMONEY,PERSONMONEY,PLANMONEY,POSHANG,POSMONEY,POSPAYMENT,REBATEMONEY,REGISTERMONEY,REJECTCOUNT,REPRINTCOUNT,RETURNCOUNT,RETURNINVOICE,RETURNMONEY,RETURNPAYMENT,STARTDATE,STARTINVOICE,STUFFMONEY,SUBJOINHANG,SUBJOINMONEY,SUBJOINPAYMENT,CARDPAY,NOPRINTMONEY,NOPRINTSELFMONEY,CHRONICPLAN,BESPEAKMONEY) values (:DIAGNOSISMONEY,:ENDDATE,:ENDINVOICE,:GATHERINGID,:HANGMONEY,:INFACTMONEY,:INVOICECOUNT,:INVOICESEGMENT,:NULLITYCOUNT,:NULLITYINVOICE,:NULLITYMONEY,:NULLITYPAYMENT,:OPERATEDATE,:OPERATORID,:PAYMENTMONEY,:PERSONMONEY,:PLANMONEY,:POSHANG,:POSMONEY,:POSPAYMENT,:REBATEMONEY,:REGISTERMONEY,:REJECTCOUNT,:REPRINTCOUNT,:RETURNCOUNT,:RETURNINVOICE,:RETURNMONEY,:RETURNPAYMENT,:STARTDATE,:STARTINVOICE,:STUFFMONEY,:SUBJOINHANG,:SUBJOINMONEY,:SUBJOINPAYMENT,:CARDPAY,:NOPRINTMONEY,:NOPRINTSELFMONEY,:CHRONICPLAN,:BESPEAKMONEY)";
				SqlStruct sqlst = new SqlStruct();
				sqlst.SqlString  = SqlStr;
				// Each ParamField pairs a bind name from the statement with the row column of the
				// same name; the 39 entries match the 39 placeholders one for one.
				sqlst.ParamFields = new ParamField[]{										 
														new ParamField(":DIAGNOSISMONEY","DIAGNOSISMONEY"),
														new ParamField(":ENDDATE","ENDDATE"),
														new ParamField(":ENDINVOICE","ENDINVOICE"),
														new ParamField(":GATHERINGID","GATHERINGID"),
														new ParamField(":HANGMONEY","HANGMONEY"),
														new ParamField(":INFACTMONEY","INFACTMONEY"),
														new ParamField(":INVOICECOUNT","INVOICECOUNT"),
														new ParamField(":INVOICESEGMENT","INVOICESEGMENT"),
														new ParamField(":NULLITYCOUNT","NULLITYCOUNT"),
														new ParamField(":NULLITYINVOICE","NULLITYINVOICE"),
														new ParamField(":NULLITYMONEY","NULLITYMONEY"),
														new ParamField(":NULLITYPAYMENT","NULLITYPAYMENT"),
														new ParamField(":OPERATEDATE","OPERATEDATE"),
														new ParamField(":OPERATORID","OPERATORID"),
														new ParamField(":PAYMENTMONEY","PAYMENTMONEY"),
														new ParamField(":PERSONMONEY","PERSONMONEY"),
														new ParamField(":PLANMONEY","PLANMONEY"),
														new ParamField(":POSHANG","POSHANG"),
														new ParamField(":POSMONEY","POSMONEY"),
														new ParamField(":POSPAYMENT","POSPAYMENT"),
														new ParamField(":REBATEMONEY","REBATEMONEY"),
														new ParamField(":REGISTERMONEY","REGISTERMONEY"),
														new ParamField(":REJECTCOUNT","REJECTCOUNT"),
														new ParamField(":REPRINTCOUNT","REPRINTCOUNT"),
														new ParamField(":RETURNCOUNT","RETURNCOUNT"),
														new ParamField(":RETURNINVOICE","RETURNINVOICE"),
														new ParamField(":RETURNMONEY","RETURNMONEY"),
														new ParamField(":RETURNPAYMENT","RETURNPAYMENT"),
														new ParamField(":STARTDATE","STARTDATE"),
														new ParamField(":STARTINVOICE","STARTINVOICE"),
														new ParamField(":STUFFMONEY","STUFFMONEY"),
														new ParamField(":SUBJOINHANG","SUBJOINHANG"),
														new ParamField(":SUBJOINMONEY","SUBJOINMONEY"),
														new ParamField(":SUBJOINPAYMENT","SUBJOINPAYMENT"),
														new ParamField(":CARDPAY","CARDPAY"),
														new ParamField(":NOPRINTMONEY","NOPRINTMONEY"),
														new ParamField(":NOPRINTSELFMONEY","NOPRINTSELFMONEY"),
														new ParamField(":CHRONICPLAN","CHRONICPLAN"),
														new ParamField(":BESPEAKMONEY","BESPEAKMONEY")};
				// One SqlStruct serves every row and only the row changes between calls. No
				// transaction is opened here, so a failure on a later row stops the loop after
				// earlier rows have already been sent.
				foreach(DataRow row in entityData.Tables["D_GATHERING_MASTER"].Rows)
				{
                    // An empty table gives no iterations, so nothing is executed and the method
                    // returns normally.
                    data.ExecuteNonQuery(row, sqlst);
				}
			}
			catch(Exception e)
			{
				// Every exception, including the NullReferenceException from a missing table, is
				// rewrapped; the message is kept and the original stays available as
				// InnerException.
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Applies the pending changes of the D_GATHERING_MASTER table to the database, one
		/// statement per changed row, chosen by its RowState. It works on the copy returned by
		/// GetChanges and never calls AcceptChanges, so the caller's DataSet keeps its row states
		/// even after a successful call.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				// A single SqlStruct is reused. Each case overwrites both SqlString and
				// ParamFields before executing, so no row can inherit the previous row's
				// statement.
				SqlStruct sqlst = new SqlStruct();

				
				// GetChanges returns only the Added, Deleted and Modified rows, so rows left
				// Unchanged are never written. When nothing has changed GetChanges returns null,
				// and nothing is done.
				if (entityData.GetChanges() == null) return;
				// GetChanges is called a second time here and returns a fresh copy of the changed
				// rows; the null check just above covers the case of no changes.
				foreach(DataRow row in entityData.GetChanges().Tables["D_GATHERING_MASTER"].Rows)
				{
					// Example: a copy holding one Added, one Modified and one Deleted row sends
					// one INSERT, one UPDATE and one DELETE, in the order the rows sit in the
					// table.
					switch(row.RowState)
					{
						case DataRowState.Added:
							// Same statement and bindings as insertEntity; the two copies must
							// change together.
							sqlst.SqlString =  "INSERT INTO D_GATHERING_MASTER (DIAGNOSISMONEY,ENDDATE,ENDINVOICE,GATHERINGID,HANGMONEY,INFACTMONEY,INVOICECOUNT,INVOICESEGMENT,NULLITYCOUNT,NULLITYINVOICE,NULLITYMONEY,NULLITYPAYMENT,OPERATEDATE,OPERATORID,PAYMENTMONEY,PERSONMONEY,PLANMONEY,POSHANG,POSMONEY,POSPAYMENT,REBATEMONEY,REGISTERMONEY,REJECTCOUNT,REPRINTCOUNT,RETURNCOUNT,RETURNINVOICE,RETURNMONEY,RETURNPAYMENT,STARTDATE,STARTINVOICE,STUFFMONEY,SUBJOINHANG,SUBJOINMONEY,SUBJOINPAYMENT,CARDPAY,NOPRINTMONEY,NOPRINTSELFMONEY,CHRONICPLAN,BESPEAKMONEY) values (:DIAGNOSISMONEY,:ENDDATE,:ENDINVOICE,:GATHERINGID,:HANGMONEY,:INFACTMONEY,:INVOICECOUNT,:INVOICESEGMENT,:NULLITYCOUNT,:NULLITYINVOICE,:NULLITYMONEY,:NULLITYPAYMENT,:OPERATEDATE,:OPERATORID,:PAYMENTMONEY,:PERSONMONEY,:PLANMONEY,:POSHANG,:POSMONEY,:POSPAYMENT,:REBATEMONEY,:REGISTERMONEY,:REJECTCOUNT,:REPRINTCOUNT,:RETURNCOUNT,:RETURNINVOICE,:RETURNMONEY,:RETURNPAYMENT,:STARTDATE,:STARTINVOICE,:STUFFMONEY,:SUBJOINHANG,:SUBJOINMONEY,:SUBJOINPAYMENT,:CARDPAY,:NOPRINTMONEY,:NOPRINTSELFMONEY,:CHRONICPLAN,:BESPEAKMONEY)";
							sqlst.ParamFields = new ParamField[]{new ParamField(":DIAGNOSISMONEY","DIAGNOSISMONEY"),
																	new ParamField(":ENDDATE","ENDDATE"),
																	new ParamField(":ENDINVOICE","ENDINVOICE"),
																	new ParamField(":GATHERINGID","GATHERINGID"),
																	new ParamField(":HANGMONEY","HANGMONEY"),
																	new ParamField(":INFACTMONEY","INFACTMONEY"),
																	new ParamField(":INVOICECOUNT","INVOICECOUNT"),
																	new ParamField(":INVOICESEGMENT","INVOICESEGMENT"),
																	new ParamField(":NULLITYCOUNT","NULLITYCOUNT"),
																	new ParamField(":NULLITYINVOICE","NULLITYINVOICE"),
																	new ParamField(":NULLITYMONEY","NULLITYMONEY"),
																	new ParamField(":NULLITYPAYMENT","NULLITYPAYMENT"),
																	new ParamField(":OPERATEDATE","OPERATEDATE"),
																	new ParamField(":OPERATORID","OPERATORID"),
																	new ParamField(":PAYMENTMONEY","PAYMENTMONEY"),
																	new ParamField(":PERSONMONEY","PERSONMONEY"),
																	new ParamField(":PLANMONEY","PLANMONEY"),
																	new ParamField(":POSHANG","POSHANG"),
																	new ParamField(":POSMONEY","POSMONEY"),
																	new ParamField(":POSPAYMENT","POSPAYMENT"),
																	new ParamField(":REBATEMONEY","REBATEMONEY"),
																	new ParamField(":REGISTERMONEY","REGISTERMONEY"),
																	new ParamField(":REJECTCOUNT","REJECTCOUNT"),
																	new ParamField(":REPRINTCOUNT","REPRINTCOUNT"),
																	new ParamField(":RETURNCOUNT","RETURNCOUNT"),
																	new ParamField(":RETURNINVOICE","RETURNINVOICE"),
																	new ParamField(":RETURNMONEY","RETURNMONEY"),
																	new ParamField(":RETURNPAYMENT","RETURNPAYMENT"),
																	new ParamField(":STARTDATE","STARTDATE"),
																	new ParamField(":STARTINVOICE","STARTINVOICE"),
																	new ParamField(":STUFFMONEY","STUFFMONEY"),
																	new ParamField(":SUBJOINHANG","SUBJOINHANG"),
																	new ParamField(":SUBJOINMONEY","SUBJOINMONEY"),
																	new ParamField(":SUBJOINPAYMENT","SUBJOINPAYMENT"),
																	new ParamField(":CARDPAY","CARDPAY"),
																	new ParamField(":NOPRINTMONEY","NOPRINTMONEY"),
																	new ParamField(":NOPRINTSELFMONEY","NOPRINTSELFMONEY"),
																	new ParamField(":CHRONICPLAN","CHRONICPLAN"),
																	new ParamField(":BESPEAKMONEY","BESPEAKMONEY")};
							data.ExecuteNonQuery(row,sqlst);
							break;
						case DataRowState.Deleted:
							// Records are identified by the pair GATHERINGID and OPERATORID, the
							// same key used by the UPDATE below and by both delete methods.
							sqlst.SqlString = "DELETE D_GATHERING_MASTER WHERE GATHERINGID=:GATHERINGID AND OPERATORID=:OPERATORID";
							sqlst.ParamFields = new ParamField[]{new ParamField(":GATHERINGID","GATHERINGID"),
																	new ParamField(":OPERATORID","OPERATORID")};
							// ADO.NET does not allow the current values of a Deleted row to be
							// read. RejectChanges first restores the row's original values, and
							// those supply the two key bind values. It alters only the row in the
							// GetChanges copy, not the caller's row.
							row.RejectChanges();
							// Must come after RejectChanges; executing first would leave the key
							// columns unreadable.
							data.ExecuteNonQuery(row,sqlst);
							break;
						case DataRowState.Modified:
							// GATHERINGID and OPERATORID are not in the SET list and appear only
							// in the WHERE clause, so this statement never rewrites a record's key
							// columns.
							sqlst.SqlString =  "UPDATE D_GATHERING_MASTER SET DIAGNOSISMONEY=:DIAGNOSISMONEY,ENDDATE=:ENDDATE,ENDINVOICE=:ENDINVOICE,HANGMONEY=:HANGMONEY,INFACTMONEY=:INFACTMONEY,INVOICECOUNT=:INVOICECOUNT,INVOICESEGMENT=:INVOICESEGMENT,NULLITYCOUNT=:NULLITYCOUNT,NULLITYINVOICE=:NULLITYINVOICE,NULLITYMONEY=:NULLITYMONEY,NULLITYPAYMENT=:NULLITYPAYMENT,OPERATEDATE=:OPERATEDATE,PAYMENTMONEY=:PAYMENTMONEY,PERSONMONEY=:PERSONMONEY,PLANMONEY=:PLANMONEY,POSHANG=:POSHANG,POSMONEY=:POSMONEY,POSPAYMENT=:POSPAYMENT,REBATEMONEY=:REBATEMONEY,REGISTERMONEY=:REGISTERMONEY,REJECTCOUNT=:REJECTCOUNT,REPRINTCOUNT=:REPRINTCOUNT,RETURNCOUNT=:RETURNCOUNT,RETURNINVOICE=:RETURNINVOICE,RETURNMONEY=:RETURNMONEY,RETURNPAYMENT=:RETURNPAYMENT,STARTDATE=:STARTDATE,STARTINVOICE=:STARTINVOICE,STUFFMONEY=:STUFFMONEY,SUBJOINHANG=:SUBJOINHANG,SUBJOINMONEY=:SUBJOINMONEY,SUBJOINPAYMENT=:SUBJOINPAYMENT,CARDPAY=:CARDPAY,NOPRINTMONEY=:NOPRINTMONEY,NOPRINTSELFMONEY=:NOPRINTSELFMONEY,CHRONICPLAN = :CHRONICPLAN,BESPEAKMONEY=:BESPEAKMONEY WHERE GATHERINGID=:GATHERINGID AND OPERATORID=:OPERATORID";
							// Carries 39 bindings: the 37 SET columns plus the two key columns for
							// the WHERE clause, which sit in the middle of the list rather than at
							// the end.
							sqlst.ParamFields = new ParamField[]{new ParamField(":DIAGNOSISMONEY","DIAGNOSISMONEY"),
																	new ParamField(":ENDDATE","ENDDATE"),
																	new ParamField(":ENDINVOICE","ENDINVOICE"),
																	new ParamField(":HANGMONEY","HANGMONEY"),
																	new ParamField(":INFACTMONEY","INFACTMONEY"),
																	new ParamField(":INVOICECOUNT","INVOICECOUNT"),
																	new ParamField(":INVOICESEGMENT","INVOICESEGMENT"),
																	new ParamField(":NULLITYCOUNT","NULLITYCOUNT"),
																	new ParamField(":NULLITYINVOICE","NULLITYINVOICE"),
																	new ParamField(":NULLITYMONEY","NULLITYMONEY"),
																	new ParamField(":NULLITYPAYMENT","NULLITYPAYMENT"),
																	new ParamField(":OPERATEDATE","OPERATEDATE"),
																	new ParamField(":PAYMENTMONEY","PAYMENTMONEY"),
																	new ParamField(":PERSONMONEY","PERSONMONEY"),
																	new ParamField(":PLANMONEY","PLANMONEY"),
																	new ParamField(":POSHANG","POSHANG"),
																	new ParamField(":POSMONEY","POSMONEY"),
																	new ParamField(":POSPAYMENT","POSPAYMENT"),
																	new ParamField(":REBATEMONEY","REBATEMONEY"),
																	new ParamField(":REGISTERMONEY","REGISTERMONEY"),
																	new ParamField(":REJECTCOUNT","REJECTCOUNT"),
																	new ParamField(":REPRINTCOUNT","REPRINTCOUNT"),
																	new ParamField(":RETURNCOUNT","RETURNCOUNT"),
																	new ParamField(":RETURNINVOICE","RETURNINVOICE"),
																	new ParamField(":RETURNMONEY","RETURNMONEY"),
																	new ParamField(":RETURNPAYMENT","RETURNPAYMENT"),
																	new ParamField(":STARTDATE","STARTDATE"),
																	new ParamField(":STARTINVOICE","STARTINVOICE"),
																	new ParamField(":STUFFMONEY","STUFFMONEY"),
																	new ParamField(":SUBJOINHANG","SUBJOINHANG"),
																	new ParamField(":SUBJOINMONEY","SUBJOINMONEY"),
																	new ParamField(":SUBJOINPAYMENT","SUBJOINPAYMENT"),
																	new ParamField(":GATHERINGID","GATHERINGID"),
																	new ParamField(":OPERATORID","OPERATORID"),
																	new ParamField(":CARDPAY","CARDPAY"),
																	new ParamField(":NOPRINTMONEY","NOPRINTMONEY"),
																	new ParamField(":NOPRINTSELFMONEY","NOPRINTSELFMONEY"),
																	new ParamField(":CHRONICPLAN","CHRONICPLAN"),
																	new ParamField(":BESPEAKMONEY","BESPEAKMONEY")};
							data.ExecuteNonQuery(row,sqlst);
							break;
						// Rows in any other state are skipped without a statement. This includes
						// Unchanged rows that GetChanges can add as parents for relation
						// constraints.
						default:
							break;
					}

				}
			}
			catch(Exception e)
			{

				// Rows handled before the failure stay written, and the rethrown LogonException
				// does not say which row failed.
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Sends a DELETE keyed by GATHERINGID and OPERATORID for every row of the
		/// D_GATHERING_MASTER table in the DataSet, regardless of each row's RowState. A row whose
		/// key matches no record deletes nothing at the SQL level.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlst = new SqlStruct();
				// Same key condition as the Deleted branch of updateEntity; only the two key
				// columns are bound.
				sqlst.SqlString = "DELETE D_GATHERING_MASTER WHERE GATHERINGID=:GATHERINGID AND OPERATORID=:OPERATORID";
				sqlst.ParamFields = new ParamField[]{new ParamField(":GATHERINGID","GATHERINGID"),
														new ParamField(":OPERATORID","OPERATORID")};
				// As in insertEntity, a missing table makes this line throw and the method ends in
				// a LogonException.
				foreach(DataRow row in entityData.Tables["D_GATHERING_MASTER"].Rows)
				{
                    data.ExecuteNonQuery(row, sqlst);
				}
			}
			catch(Exception e)
			{

				throw new LogonException(e.Message,e);
			}
		}
		#endregion

		#region IEntityDAO 成员


		/// <summary>
		/// Deletes by explicit key values instead of DataSet rows. The parameters arrive as
		/// operatorID then gatheringID, the reverse of the key order used in the bindings of the
		/// other methods.
		/// </summary>
		public void DeleteEntity(string operatorID, string gatheringID)
		{
            try
            {
                string strSql = "DELETE FROM D_GATHERING_MASTER WHERE OPERATORID=:OPERATORID AND GATHERINGID=:GATHERINGID";
                QueryParameterCollection para = new QueryParameterCollection(2);
                para.Add(":OPERATORID", operatorID);
                para.Add(":GATHERINGID", gatheringID);
                // A key pair with no record deletes nothing at the SQL level.
                this.data.ExecuteNonQuery(strSql, para);
            }
            catch (Exception eX)
            {
                throw new LogonException(eX.Message, eX);
            }
		}

		#endregion
		/// <summary>
		/// Looks up by GATHERINGID alone, without OPERATORID, so it returns the records of every
		/// operator that share that id. The returned DataSet is never null because it is created
		/// before the query runs.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct strST = new SqlStruct();
                string strSQL = "";
                QueryParameterCollection para;
					EntityData.His.Clinic.GatheringMasterData pDataSet = new EntityData.His.Clinic.GatheringMasterData();
					// Selects 36 columns; CARDPAY, CHRONICPLAN and BESPEAKMONEY are not among
					// them, so this query does not fill those fields from the database.
					strSQL =  "SELECT D_GATHERING_MASTER.DIAGNOSISMONEY,D_GATHERING_MASTER.ENDDATE,D_GATHERING_MASTER.ENDINVOICE,D_GATHERING_MASTER.GATHERINGID,D_GATHERING_MASTER.HANGMONEY,D_GATHERING_MASTER.INFACTMONEY,D_GATHERING_MASTER.INVOICECOUNT,D_GATHERING_MASTER.INVOICESEGMENT,D_GATHERING_MASTER.NULLITYCOUNT,D_GATHERING_MASTER.NULLITYINVOICE,D_GATHERING_MASTER.NULLITYMONEY,D_GATHERING_MASTER.NULLITYPAYMENT,D_GATHERING_MASTER.OPERATEDATE,D_GATHERING_MASTER.OPERATORID,D_GATHERING_MASTER.PAYMENTMONEY,D_GATHERING_MASTER.PERSONMONEY,D_GATHERING_MASTER.PLANMONEY,D_GATHERING_MASTER.POSHANG,D_GATHERING_MASTER.POSMONEY,D_GATHERING_MASTER.POSPAYMENT,D_GATHERING_MASTER.REBATEMONEY,D_GATHERING_MASTER.REGISTERMONEY,D_GATHERING_MASTER.REJECTCOUNT,D_GATHERING_MASTER.REPRINTCOUNT,D_GATHERING_MASTER.RETURNCOUNT,D_GATHERING_MASTER.RETURNINVOICE,D_GATHERING_MASTER.RETURNMONEY,D_GATHERING_MASTER.RETURNPAYMENT,D_GATHERING_MASTER.STARTDATE,D_GATHERING_MASTER.STARTINVOICE,D_GATHERING_MASTER.STUFFMONEY,D_GATHERING_MASTER.SUBJOINHANG,D_GATHERING_MASTER.SUBJOINMONEY,D_GATHERING_MASTER.SUBJOINPAYMENT,D_GATHERING_MASTER.NOPRINTMONEY,D_GATHERING_MASTER.NOPRINTSELFMONEY from D_GATHERING_MASTER WHERE GATHERINGID=:GATHERINGID";
                    para = new QueryParameterCollection(1);
                    para.Add(":GATHERINGID", strKeyValue);
                    // Rows load into the typed GatheringMasterData under the table name
                    // D_GATHERING_MASTER, the same name the DataSet methods above read from.
                    this.data.ExecuteDataset(strSQL, para, pDataSet, "D_GATHERING_MASTER");
					return pDataSet;

			}
			catch(Exception e)
			{

				// A database error and a null data field both arrive here and leave as the same
				// LogonException type.
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
	/// findbyPK
	/// </summary>
	/// <param name="KeyValue">KeyValue[0]=GATHERINGID&amp;KeyValue[1]=OPERATORID</param>
	/// <returns></returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct strST = new SqlStruct();
                string strSQL = "";
                QueryParameterCollection para;

				EntityData.His.Clinic.GatheringMasterData pDataSet = new EntityData.His.Clinic.GatheringMasterData();
				// Same 36-column list as the single-key lookup, narrowed by both key columns.
				strSQL =  "SELECT D_GATHERING_MASTER.DIAGNOSISMONEY,D_GATHERING_MASTER.ENDDATE,D_GATHERING_MASTER.ENDINVOICE,D_GATHERING_MASTER.GATHERINGID,D_GATHERING_MASTER.HANGMONEY,D_GATHERING_MASTER.INFACTMONEY,D_GATHERING_MASTER.INVOICECOUNT,D_GATHERING_MASTER.INVOICESEGMENT,D_GATHERING_MASTER.NULLITYCOUNT,D_GATHERING_MASTER.NULLITYINVOICE,D_GATHERING_MASTER.NULLITYMONEY,D_GATHERING_MASTER.NULLITYPAYMENT,D_GATHERING_MASTER.OPERATEDATE,D_GATHERING_MASTER.OPERATORID,D_GATHERING_MASTER.PAYMENTMONEY,D_GATHERING_MASTER.PERSONMONEY,D_GATHERING_MASTER.PLANMONEY,D_GATHERING_MASTER.POSHANG,D_GATHERING_MASTER.POSMONEY,D_GATHERING_MASTER.POSPAYMENT,D_GATHERING_MASTER.REBATEMONEY,D_GATHERING_MASTER.REGISTERMONEY,D_GATHERING_MASTER.REJECTCOUNT,D_GATHERING_MASTER.REPRINTCOUNT,D_GATHERING_MASTER.RETURNCOUNT,D_GATHERING_MASTER.RETURNINVOICE,D_GATHERING_MASTER.RETURNMONEY,D_GATHERING_MASTER.RETURNPAYMENT,D_GATHERING_MASTER.STARTDATE,D_GATHERING_MASTER.STARTINVOICE,D_GATHERING_MASTER.STUFFMONEY,D_GATHERING_MASTER.SUBJOINHANG,D_GATHERING_MASTER.SUBJOINMONEY,D_GATHERING_MASTER.SUBJOINPAYMENT,D_GATHERING_MASTER.NOPRINTMONEY,D_GATHERING_MASTER.NOPRINTSELFMONEY from D_GATHERING_MASTER WHERE GATHERINGID=:GATHERINGID AND OPERATORID=:OPERATORID";
                para = new QueryParameterCollection(2);
                // An ArrayList with fewer than two elements throws ArgumentOutOfRangeException
                // here, which is rewrapped as a LogonException.
                para.Add(":GATHERINGID", KeyValue[0]);
                para.Add(":OPERATORID", KeyValue[1]);
                this.data.ExecuteDataset(strSQL, para, pDataSet, "D_GATHERING_MASTER");
				return pDataSet;
			}
			catch(Exception e)
			{

				throw new LogonException(e.Message,e);
			}
		}


		/// <summary>
		/// 按OperatorID查询日结记录，自动关联门诊操作员表关联获取操作员名称
		/// </summary>
		/// <param name="OperatorID"></param>
		/// <returns></returns>
		public DataSet FindByOperatorID(string OperatorID)
		{
			try
			{
                string strSQL = "";
                QueryParameterCollection para;

				EntityData.His.Clinic.GatheringMasterData pDataSet = new EntityData.His.Clinic.GatheringMasterData();
		
				// SELECT * over the join returns the columns of both tables, so OPERATORID comes
				// back from each side. Master rows whose OPERATORID has no T_OPERATOR row are left
				// out by the inner join.
				strSQL =  "SELECT * from D_GATHERING_MASTER,T_OPERATOR WHERE D_GATHERING_MASTER.OPERATORID=:OPERATORID AND D_GATHERING_MASTER.OPERATORID = T_OPERATOR.OPERATORID";
                para = new QueryParameterCollection(1);
                para.Add(":OPERATORID", OperatorID);
                this.data.ExecuteDataset(strSQL, para, pDataSet, "D_GATHERING_MASTER");
				return pDataSet;

			}
			catch(Exception e)
			{

				throw new LogonException(e.Message,e);
			}
		}
		//统计日结数据
		public DataSet FindByOperatorID(string OperatorID,DateTime startTime,DateTime endTime)
		{
			try
			{
                string strSQL = "";
                QueryParameterCollection para;
				
				DataSet pDataSet = new DataSet();
				// The window is open at the start and closed at the end, because ENDDATE must be
				// greater than STARTTIME and at most ENDTIME. Example: with windows (day1 00:00,
				// day2 00:00] and (day2 00:00, day3 00:00], a record ending exactly at day2 00:00
				// is counted once, in the first window. Totals are grouped by OPERATORNAME and
				// CODENO, so one operator gives one row. No matching record gives no row at all,
				// not a row of zeros.
				strSQL =  @"SELECT SUM(PAYMENTMONEY) AS PAYMENTMONEY,SUM(INFACTMONEY) AS INFACTMONEY,SUM(HANGMONEY) AS HANGMONEY,SUM(INVOICECOUNT) AS INVOICECOUNT,Min(STARTINVOICE) AS STARTINVOICE,Max(ENDINVOICE) AS ENDINVOICE,SUM(RETURNCOUNT) AS RETURNCOUNT,SUM(RETURNPAYMENT) AS RETURNPAYMENT,SUM(RETURNMONEY) AS RETURNMONEY,SUM(NULLITYCOUNT) AS NULLITYCOUNT,SUM(NULLITYPAYMENT) AS NULLITYPAYMENT,SUM(NULLITYMONEY) AS NULLITYMONEY,SUM(REJECTCOUNT) AS REJECTCOUNT,SUM(REPRINTCOUNT) AS REPRINTCOUNT,SUM(POSPAYMENT) AS POSPAYMENT,SUM(POSMONEY) AS POSMONEY,SUM(POSHANG) AS POSHANG,SUM(SUBJOINPAYMENT) AS SUBJOINPAYMENT,SUM(SUBJOINMONEY) AS SUBJOINMONEY,SUM(NOPRINTMONEY) AS NOPRINTMONEY,SUM(NOPRINTSELFMONEY) AS NOPRINTSELFMONEY,SUM(CHRONICPLAN) AS CHRONICPLAN,SUM(BESPEAKMONEY) AS BESPEAKMONEY,SUM(SUBJOINHANG) AS SUBJOINHANG,SUM(REGISTERMONEY) AS REGISTERMONEY,SUM(DIAGNOSISMONEY) AS DIAGNOSISMONEY,SUM(STUFFMONEY) AS STUFFMONEY,SUM(PLANMONEY) AS PLANMONEY,SUM(REBATEMONEY) AS REBATEMONEY,SUM(CARDPAY) AS CARDPAY,T_OPERATOR.OPERATORNAME,T_OPERATOR.CODENO FROM D_GATHERING_MASTER,T_OPERATOR WHERE D_GATHERING_MASTER.OPERATORID=:OPERATORID AND D_GATHERING_MASTER.OPERATORID = T_OPERATOR.OPERATORID AND ENDDATE > :STARTTIME AND ENDDATE <= :ENDTIME GROUP BY T_OPERATOR.OPERATORNAME,T_OPERATOR.CODENO";
                para = new QueryParameterCollection(3);
                para.Add(":OPERATORID", OperatorID);
                para.Add(":STARTTIME", startTime);
                para.Add(":ENDTIME", endTime);
                this.data.ExecuteDataset(strSQL, para, pDataSet);
				return pDataSet;
			}
			catch(Exception e)
			{

				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// Returns the individual records behind the totals of the three-argument FindByOperatorID.
		/// It uses the same operator filter, join and half-open ENDDATE window, so summing its
		/// money and count columns reproduces those totals.
		/// </summary>
		public DataSet FindDetailByOperatorID(string OperatorID,DateTime startTime,DateTime endTime)
		{
			try
			{
                string strSQL = "";
                QueryParameterCollection para;

				DataSet pDataSet = new DataSet();
				// D_GATHERING_MASTER.* keeps every master column, including the three that
				// FindByPrimaryKey leaves out, and the join adds only the operator name and code.
				strSQL =  "SELECT D_GATHERING_MASTER.*,T_OPERATOR.OPERATORNAME,T_OPERATOR.CODENO from D_GATHERING_MASTER,T_OPERATOR WHERE D_GATHERING_MASTER.OPERATORID=:OPERATORID AND D_GATHERING_MASTER.OPERATORID = T_OPERATOR.OPERATORID AND ENDDATE > :STARTTIME AND ENDDATE <= :ENDTIME";
                para = new QueryParameterCollection(3);
                para.Add(":OPERATORID", OperatorID);
                para.Add(":STARTTIME", startTime);
                para.Add(":ENDTIME", endTime);
                this.data.ExecuteDataset(strSQL, para, pDataSet);
				return pDataSet;
			}
			catch(Exception e)
			{

				throw new LogonException(e.Message,e);
			}
		}	
		/// <summary>
		/// Matches records whose STARTDATE and ENDDATE both equal the given values exactly. The
		/// DateTime arguments must therefore agree with the stored values to the stored precision,
		/// and a one-second difference finds nothing.
		/// </summary>
		public DataSet FindByOperatorIDAndTime(DateTime startDate,DateTime endDate,string operatorId)
			{
			try
				{
                string strSQL = "";
                QueryParameterCollection para;
				DataSet pDataSet = new DataSet();
				strSQL =  @"SELECT D_GATHERING_MASTER.*,T_OPERATOR.OPERATORNAME,T_OPERATOR.CODENO FROM D_GATHERING_MASTER,T_OPERATOR WHERE STARTDATE = :STARTDATE AND ENDDATE = :ENDDATE AND D_GATHERING_MASTER.OPERATORID = :OPERATORID AND D_GATHERING_MASTER.OPERATORID = T_OPERATOR.OPERATORID";
                para = new QueryParameterCollection(3);
                para.Add(":STARTDATE", startDate);
                para.Add(":ENDDATE", endDate);
                para.Add(":OPERATORID", operatorId);
                // Unlike the window queries above, the result is loaded under the
                // D_GATHERING_MASTER table name.
                this.data.ExecuteDataset(strSQL, para, pDataSet, "D_GATHERING_MASTER");
				return pDataSet;
				}
			catch(Exception e)
				{

				throw new LogonException(e.Message,e);
				}
		}
		
		/// <summary>
		/// Same as the overload above but matches STARTDATE only, so any ENDDATE is accepted and
		/// several records can come back.
		/// </summary>
		public DataSet FindByOperatorIDAndTime(DateTime startDate,string operatorId)
			{
			try
				{
                string strSQL = "";
                QueryParameterCollection para;
				DataSet pDataSet = new DataSet();
				strSQL =  @"SELECT D_GATHERING_MASTER.*,T_OPERATOR.OPERATORNAME,T_OPERATOR.CODENO FROM D_GATHERING_MASTER,T_OPERATOR WHERE STARTDATE = :STARTDATE AND D_GATHERING_MASTER.OPERATORID = :OPERATORID AND D_GATHERING_MASTER.OPERATORID = T_OPERATOR.OPERATORID";
                para = new QueryParameterCollection();
                para.Add(":STARTDATE", startDate);
                para.Add(":OPERATORID", operatorId);
                this.data.ExecuteDataset(strSQL, para, pDataSet, "D_GATHERING_MASTER");
				return pDataSet;
				}
			catch(Exception e)
				{

				throw new LogonException(e.Message,e);
				}
		}
		/// <summary>
		/// 根据日结数据日期查询日结记录（当天或之后防止出现特殊情况，某些发票跨天）
		/// </summary>
		/// <param name="operatorID"></param>
		/// <param name="endDate"></param>
		/// <param name="deleteAll"></param>
		/// <returns></returns>
		public DataSet FindByOperatorIDAndEndTime(string operatorID,DateTime endDate,bool deleteAll)
		{
			try
			{
				string strSQL = "";
                QueryParameterCollection para;
				EntityData.His.Clinic.GatheringMasterData pDataSet = new EntityData.His.Clinic.GatheringMasterData();
				// deleteAll widens the match from records ending exactly at endDate to all records
				// ending at or after it. Example: with endDate at 18:00 on one day, true also
				// returns records ending at 18:00 the next day, while false returns only those
				// ending at exactly 18:00.
				if(deleteAll)
                {
				    // This query has no join to T_OPERATOR, so the rows carry no operator name or
				    // code.
				    strSQL =  "SELECT D_GATHERING_MASTER.* FROM D_GATHERING_MASTER WHERE ENDDATE >= :ENDDATE AND D_GATHERING_MASTER.OPERATORID = :OPERATORID";
                }
				else
				{
					strSQL =  "SELECT D_GATHERING_MASTER.* FROM D_GATHERING_MASTER WHERE ENDDATE = :ENDDATE AND D_GATHERING_MASTER.OPERATORID = :OPERATORID";

				}
				para = new QueryParameterCollection();
                para.Add(":ENDDATE", endDate);
                para.Add(":OPERATORID", operatorID);
                // The rows load into GatheringMasterData under D_GATHERING_MASTER, the table name
                // that deleteEntity and updateEntity read.
                this.data.ExecuteDataset(strSQL, para, pDataSet, "D_GATHERING_MASTER");
				return pDataSet;
			}
			catch(Exception e)
			{

				// As in every method here, any failure leaves as a LogonException that wraps the
				// original exception.
				throw new LogonException(e.Message,e);

			}
		}
	}
}
