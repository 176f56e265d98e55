/*
 * Reads and writes rows of the C_LONGTERMMEDORD table through an injected IDataAccess handle,
 * taking DataSets whose table has that same name. insertEntity and deleteEntity send every row of
 * that table as an INSERT or a DELETE. updateEntity sends only pending changes, choosing INSERT,
 * DELETE or UPDATE from each row's RowState. Updates and deletes match a record on the four
 * columns PARENTNO, CHILDNO, INHOSID and CURRENTINHOSMARK, and any statement that affects zero
 * rows stops the call. Every failure reaches the caller as a LogonException wrapping the original
 * exception, and the find methods each fill a new DataSet from a SELECT.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using Sylatro.Framework.Common;
using EntityData.His.Doctor;


namespace EntityDAO.His.Doctor
{
	public partial class LongTermMedOrdDAO : IEntityDAO
	{
		/// <summary>
		/// Database access used by every public method; all statements and queries run through it.
		/// </summary>
		private IDataAccess data;

		/// <summary>
		/// Creates the object without a data-access handle; data stays unassigned here.
		/// </summary>
		public LongTermMedOrdDAO()
		{
		}

		/// <summary>
		/// Keeps the given handle for all later reads and writes.
		/// </summary>
		public LongTermMedOrdDAO(IDataAccess data)
		{
			this.data = data;
		}
	

		/// <summary>
		/// Inserts each row of the C_LONGTERMMEDORD table in entityData, one statement per row,
		/// after recalculating PAYSUM on that row. Rows are processed in table order, and rows
		/// already executed are not undone here when a later row fails.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
            
			try
			{
				// One SqlStruct is built once and reused for every row; only the row supplying the
				// values changes.
				SqlStruct sqlStruct = new SqlStruct();
                
                // This INSERT includes NARID, which the INSERT in updateEntity leaves out.
                sqlStruct.SqlString = "INSERT INTO C_LONGTERMMEDORD (STARTTIME,PARENTNO,CHILDNO,ITEMNO,MEDORDTYPE,MEDORD,FREQID,USAGEID,DOSE,DOSEUNIT,DOSECOUNT,AMOUNT,TOTALAMOUNT,EXECOFFICEID,UNITPRICE,PAYSUM,IRRRESULT,CHILDREN,OCCURDATE,STOPDATE,LSTEXECDATE,EXECTIMES,OUTHOSMED,MEDORDDOCTORID,MEDORDNURSEID,STOPDOCTORID,STOPNURSEID,INHOSID,CURRENTINHOSMARK,OPERATORID,DIAGNOSEID,WARN,NOTE,ISSENDLEECHDOM,INVALIDMARK,INVALIDOPERATOR,INVALIDTIME,DAYAMOUNT,STOPDOCDATE,ISAFFIRM,AFFIRMANT,AFFIRMTIME,NARID,PATIENTSDOCTORINFO,AUSECHOICE,AUSESPECIALDRUGR) values (:STARTTIME,:PARENTNO,:CHILDNO,:ITEMNO,:MEDORDTYPE,:MEDORD,:FREQID,:USAGEID,:DOSE,:DOSEUNIT,:DOSECOUNT,:AMOUNT,:TOTALAMOUNT,:EXECOFFICEID,:UNITPRICE,:PAYSUM,:IRRRESULT,:CHILDREN,:OCCURDATE,:STOPDATE,:LSTEXECDATE,:EXECTIMES,:OUTHOSMED,:MEDORDDOCTORID,:MEDORDNURSEID,:STOPDOCTORID,:STOPNURSEID,:INHOSID,:CURRENTINHOSMARK,:OPERATORID,:DIAGNOSEID,:WARN,:NOTE,:ISSENDLEECHDOM,:INVALIDMARK,:INVALIDOPERATOR,:INVALIDTIME,:DAYAMOUNT,:STOPDOCDATE,:ISAFFIRM,:AFFIRMANT,:AFFIRMTIME,:NARID,:PATIENTSDOCTORINFO,:AUSECHOICE,:AUSESPECIALDRUGR)";
				// Each ParamField pairs an SQL placeholder with the row column of the same name
				// that supplies its value.
				sqlStruct.ParamFields=new ParamField[]{
																new ParamField(":STARTTIME","STARTTIME"),
																new ParamField(":PARENTNO","PARENTNO"),
																new ParamField(":CHILDNO","CHILDNO"),
																new ParamField(":ITEMNO","ITEMNO"),
																new ParamField(":MEDORDTYPE","MEDORDTYPE"),
																new ParamField(":MEDORD","MEDORD"),
																new ParamField(":FREQID","FREQID"),
																new ParamField(":USAGEID","USAGEID"),
																new ParamField(":DOSE","DOSE"),
																new ParamField(":DOSEUNIT","DOSEUNIT"),
																new ParamField(":DOSECOUNT","DOSECOUNT"),
																new ParamField(":AMOUNT","AMOUNT"),
																new ParamField(":TOTALAMOUNT","TOTALAMOUNT"),
																new ParamField(":EXECOFFICEID","EXECOFFICEID"),
																new ParamField(":UNITPRICE","UNITPRICE"),
															              new ParamField(":PAYSUM","PAYSUM"),
																new ParamField(":IRRRESULT","IRRRESULT"),
																new ParamField(":CHILDREN","CHILDREN"),
																new ParamField(":OCCURDATE","OCCURDATE"),
																new ParamField(":STOPDATE","STOPDATE"),
																new ParamField(":LSTEXECDATE","LSTEXECDATE"),
																new ParamField(":EXECTIMES","EXECTIMES"),
																new ParamField(":OUTHOSMED","OUTHOSMED"),
																new ParamField(":MEDORDDOCTORID","MEDORDDOCTORID"),
																new ParamField(":MEDORDNURSEID","MEDORDNURSEID"),
																new ParamField(":STOPDOCTORID","STOPDOCTORID"),
																new ParamField(":STOPNURSEID","STOPNURSEID"),
																new ParamField(":INHOSID","INHOSID"),
																new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
																new ParamField(":OPERATORID","OPERATORID"),
																new ParamField(":DIAGNOSEID","DIAGNOSEID"),
																new ParamField(":WARN","WARN"),
																new ParamField(":NOTE","NOTE"),
																new ParamField(":ISSENDLEECHDOM","ISSENDLEECHDOM"),
																new ParamField(":INVALIDMARK","INVALIDMARK"),
																new ParamField(":INVALIDOPERATOR","INVALIDOPERATOR"),
																new ParamField(":INVALIDTIME","INVALIDTIME"),
																new ParamField(":DAYAMOUNT","DAYAMOUNT"),
																new ParamField(":STOPDOCDATE","STOPDOCDATE"),
																new ParamField(":ISAFFIRM","ISAFFIRM"),
																new ParamField(":AFFIRMANT","AFFIRMANT"),
																new ParamField(":AFFIRMTIME","AFFIRMTIME"),
																new ParamField(":NARID","NARID"),
																new ParamField(":PATIENTSDOCTORINFO","PATIENTSDOCTORINFO"),
            new ParamField(":AUSECHOICE","AUSECHOICE"),
             new ParamField(":AUSESPECIALDRUGR","AUSESPECIALDRUGR")
		
													 };

				// Looking up the table by name returns null if entityData has no C_LONGTERMMEDORD
				// table, which ends in a NullReferenceException that the catch below wraps.
				foreach(DataRow insertRow in entityData.Tables["C_LONGTERMMEDORD"].Rows)
				{
                     // The edit writes into the caller's row, so the caller sees the recalculated
                     // PAYSUM after the call.
                     insertRow.BeginEdit();
                     // PAYSUM is recomputed as TOTALAMOUNT times UNITPRICE in decimal and rounded
                     // to two places, for example 4 × 2.125 = 8.5, stored as 8.50. A DBNull in
                     // either column makes Convert.ToDecimal throw, which aborts the whole insert.
                     insertRow["PAYSUM"] = DecimalRound.Round(Convert.ToDecimal(insertRow["TOTALAMOUNT"]) * Convert.ToDecimal(insertRow["UNITPRICE"]), 2);
                     insertRow.EndEdit();
                   

					// The row being inserted supplies the parameter values, so PAYSUM must be set
					// before this call.
					int ret = data.ExecuteNonQuery(insertRow,sqlStruct);
					// Zero affected rows is treated as a failed insert and stops processing of the
					// remaining rows.
					if(ret==0)
					{
						throw new LogonException("插入没有成功");
					}
				}	
			}
			catch(Exception ex)
			{
				// Everything thrown in the try, including the LogonException raised above, is
				// rewrapped, so callers always receive a LogonException whose inner exception
				// holds the cause.
				throw new LogonException(ex.Message,ex);
                
			}
		}	

		/// <summary>
		/// Applies the pending changes of the C_LONGTERMMEDORD table. Each changed row becomes an
		/// INSERT, DELETE or UPDATE according to its RowState.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				// A single SqlStruct is shared by all cases; every case overwrites both SqlString
				// and ParamFields before executing, so no statement leaks into the next row.
				SqlStruct sqlStruct = new SqlStruct();
				// GetChanges returns a copy holding only changed rows, so the PAYSUM rounding and
				// RejectChanges below do not touch the caller's DataSet, and AcceptChanges is not
				// called here. If there are no changes, GetChanges returns null and the resulting
				// exception is wrapped by the catch.
				foreach(DataRow changeRow in entityData.GetChanges().Tables["C_LONGTERMMEDORD"].Rows)
				{
                    // A row in the Deleted state cannot be read or edited, so only the other
                    // states get PAYSUM rounded.
                    if (changeRow.RowState != DataRowState.Deleted)
                    {
                        changeRow.BeginEdit();
                        // Unlike insertEntity, the existing PAYSUM is only rounded to two places
                        // through double; it is not recomputed from TOTALAMOUNT and UNITPRICE.
                        changeRow["PAYSUM"] = DecimalRound.Round(Convert.ToDouble(changeRow["PAYSUM"]), 2);
                        changeRow.EndEdit();
                    }

					// Only Added, Deleted and Modified have cases; a row in any other state is
					// passed over without a statement.
					switch (changeRow.RowState)
					{
						case DataRowState.Added:
							// This INSERT omits NARID, so rows added through updateEntity leave
							// that column to the database.
							sqlStruct.SqlString = "INSERT INTO C_LONGTERMMEDORD (STARTTIME,PARENTNO,CHILDNO,ITEMNO,MEDORDTYPE,MEDORD,FREQID,USAGEID,DOSE,DOSEUNIT,DOSECOUNT,AMOUNT,TOTALAMOUNT,EXECOFFICEID,UNITPRICE,PAYSUM,IRRRESULT,CHILDREN,OCCURDATE,STOPDATE,LSTEXECDATE,EXECTIMES,OUTHOSMED,MEDORDDOCTORID,MEDORDNURSEID,STOPDOCTORID,STOPNURSEID,INHOSID,CURRENTINHOSMARK,OPERATORID,DIAGNOSEID,WARN,NOTE,ISSENDLEECHDOM,INVALIDMARK,INVALIDOPERATOR,INVALIDTIME,DAYAMOUNT,STOPDOCDATE,ISAFFIRM,AFFIRMANT,AFFIRMTIME,PATIENTSDOCTORINFO,AUSECHOICE,AUSESPECIALDRUGR) values (:STARTTIME,:PARENTNO,:CHILDNO,:ITEMNO,:MEDORDTYPE,:MEDORD,:FREQID,:USAGEID,:DOSE,:DOSEUNIT,:DOSECOUNT,:AMOUNT,:TOTALAMOUNT,:EXECOFFICEID,:UNITPRICE,:PAYSUM,:IRRRESULT,:CHILDREN,:OCCURDATE,:STOPDATE,:LSTEXECDATE,:EXECTIMES,:OUTHOSMED,:MEDORDDOCTORID,:MEDORDNURSEID,:STOPDOCTORID,:STOPNURSEID,:INHOSID,:CURRENTINHOSMARK,:OPERATORID,:DIAGNOSEID,:WARN,:NOTE,:ISSENDLEECHDOM,:INVALIDMARK,:INVALIDOPERATOR,:INVALIDTIME,:DAYAMOUNT,:STOPDOCDATE,:ISAFFIRM,:AFFIRMANT,:AFFIRMTIME,:PATIENTSDOCTORINFO,:AUSECHOICE,:AUSESPECIALDRUGR)";
							sqlStruct.ParamFields=new ParamField[]{
																			  new ParamField(":STARTTIME","STARTTIME"),
																			  new ParamField(":PARENTNO","PARENTNO"),
																			  new ParamField(":CHILDNO","CHILDNO"),
																			  new ParamField(":ITEMNO","ITEMNO"),
																			  new ParamField(":MEDORDTYPE","MEDORDTYPE"),
																			  new ParamField(":MEDORD","MEDORD"),
																			  new ParamField(":FREQID","FREQID"),
																			  new ParamField(":USAGEID","USAGEID"),
																			  new ParamField(":DOSE","DOSE"),
																			  new ParamField(":DOSEUNIT","DOSEUNIT"),
																			  new ParamField(":DOSECOUNT","DOSECOUNT"),
																			  new ParamField(":AMOUNT","AMOUNT"),
																			  new ParamField(":TOTALAMOUNT","TOTALAMOUNT"),
																			  new ParamField(":EXECOFFICEID","EXECOFFICEID"),
																			  new ParamField(":UNITPRICE","UNITPRICE"),
																			              new ParamField(":PAYSUM","PAYSUM"),
																			  new ParamField(":IRRRESULT","IRRRESULT"),
																			  new ParamField(":CHILDREN","CHILDREN"),
																			  new ParamField(":OCCURDATE","OCCURDATE"),
																			  new ParamField(":STOPDATE","STOPDATE"),
																			  new ParamField(":LSTEXECDATE","LSTEXECDATE"),
																			  new ParamField(":EXECTIMES","EXECTIMES"),
																			  new ParamField(":OUTHOSMED","OUTHOSMED"),
																			  new ParamField(":MEDORDDOCTORID","MEDORDDOCTORID"),
																			  new ParamField(":MEDORDNURSEID","MEDORDNURSEID"),
																			  new ParamField(":STOPDOCTORID","STOPDOCTORID"),
																			  new ParamField(":STOPNURSEID","STOPNURSEID"),
																			  new ParamField(":INHOSID","INHOSID"),
																			  new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
																			  new ParamField(":OPERATORID","OPERATORID"),
																			  new ParamField(":DIAGNOSEID","DIAGNOSEID"),
																			  new ParamField(":WARN","WARN"),
																			  new ParamField(":NOTE","NOTE"),
																			  new ParamField(":ISSENDLEECHDOM","ISSENDLEECHDOM"),
																			  new ParamField(":INVALIDMARK","INVALIDMARK"),
																			  new ParamField(":INVALIDOPERATOR","INVALIDOPERATOR"),
																			  new ParamField(":INVALIDTIME","INVALIDTIME"),
																			  new ParamField(":DAYAMOUNT","DAYAMOUNT"),
																			  new ParamField(":STOPDOCDATE","STOPDOCDATE"),
																			  new ParamField(":ISAFFIRM","ISAFFIRM"),
																			  new ParamField(":AFFIRMANT","AFFIRMANT"),
																			  new ParamField(":AFFIRMTIME","AFFIRMTIME"),
																			  new ParamField(":PATIENTSDOCTORINFO","PATIENTSDOCTORINFO"),
            new ParamField(":AUSECHOICE","AUSECHOICE"),
             new ParamField(":AUSESPECIALDRUGR","AUSESPECIALDRUGR")
															};

							// Zero affected rows counts as a failed insert and stops the loop.
							int ret = data.ExecuteNonQuery(changeRow,sqlStruct);
							if(ret==0)
							{
								throw new LogonException("插入没有成功");
							}
							break;
						case DataRowState.Deleted:
							// Delete matches on the four key columns only.
							sqlStruct.SqlString = "DELETE FROM C_LONGTERMMEDORD WHERE PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
							sqlStruct.ParamFields=new ParamField[]{		new ParamField(":PARENTNO","PARENTNO"),
																		  new ParamField(":CHILDNO","CHILDNO"),
																		  new ParamField(":INHOSID","INHOSID"),
																		  new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK")
																		  };
							// A Deleted row's values cannot be read, so RejectChanges restores its
							// original values in the copy, allowing the key columns to be bound as
							// parameters. Removing this line makes the DELETE fail on reading the
							// row.
							changeRow.RejectChanges();
							// Zero deleted rows means no record matched the four keys, and the
							// call stops with an error.
							int deletedRows = data.ExecuteNonQuery(changeRow,sqlStruct);
							if(deletedRows==0)
							{
								throw new LogonException("删除没有成功");
							}
							break;
						case DataRowState.Modified:
							// The UPDATE sets every non-key column except NARID, AUSECHOICE and
							// AUSESPECIALDRUGR, which keep their stored values; the four key
							// columns appear only in the WHERE clause.
							sqlStruct.SqlString = "UPDATE C_LONGTERMMEDORD SET STARTTIME=:STARTTIME,ITEMNO=:ITEMNO,MEDORDTYPE=:MEDORDTYPE,MEDORD=:MEDORD,FREQID=:FREQID,USAGEID=:USAGEID,DOSE=:DOSE,DOSEUNIT=:DOSEUNIT,DOSECOUNT=:DOSECOUNT,AMOUNT=:AMOUNT,TOTALAMOUNT=:TOTALAMOUNT,EXECOFFICEID=:EXECOFFICEID,UNITPRICE=:UNITPRICE,PAYSUM=:PAYSUM,IRRRESULT=:IRRRESULT,CHILDREN=:CHILDREN,OCCURDATE=:OCCURDATE,STOPDATE=:STOPDATE,LSTEXECDATE=:LSTEXECDATE,EXECTIMES=:EXECTIMES,OUTHOSMED=:OUTHOSMED,MEDORDDOCTORID=:MEDORDDOCTORID,MEDORDNURSEID=:MEDORDNURSEID,STOPDOCTORID=:STOPDOCTORID,STOPNURSEID=:STOPNURSEID,OPERATORID=:OPERATORID,DIAGNOSEID=:DIAGNOSEID,WARN=:WARN,NOTE=:NOTE,ISSENDLEECHDOM=:ISSENDLEECHDOM ,INVALIDMARK=:INVALIDMARK,INVALIDOPERATOR=:INVALIDOPERATOR,INVALIDTIME=:INVALIDTIME,DAYAMOUNT=:DAYAMOUNT,STOPDOCDATE=:STOPDOCDATE,ISAFFIRM=:ISAFFIRM,AFFIRMANT=:AFFIRMANT,AFFIRMTIME=:AFFIRMTIME,PATIENTSDOCTORINFO=:PATIENTSDOCTORINFO WHERE PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
							sqlStruct.ParamFields=new ParamField[]{		  new ParamField(":STARTTIME","STARTTIME"),
																			  new ParamField(":ITEMNO","ITEMNO"),
																			  new ParamField(":MEDORDTYPE","MEDORDTYPE"),
																			  new ParamField(":MEDORD","MEDORD"),
																			  new ParamField(":FREQID","FREQID"),
																			  new ParamField(":USAGEID","USAGEID"),
																			  new ParamField(":DOSE","DOSE"),
																			  new ParamField(":DOSEUNIT","DOSEUNIT"),
																			  new ParamField(":DOSECOUNT","DOSECOUNT"),
																			  new ParamField(":AMOUNT","AMOUNT"),
																			  new ParamField(":TOTALAMOUNT","TOTALAMOUNT"),
																			  new ParamField(":EXECOFFICEID","EXECOFFICEID"),
																			  new ParamField(":UNITPRICE","UNITPRICE"),
																			              new ParamField(":PAYSUM","PAYSUM"),
																			  new ParamField(":IRRRESULT","IRRRESULT"),
																			  new ParamField(":CHILDREN","CHILDREN"),
																			  new ParamField(":OCCURDATE","OCCURDATE"),
																			  new ParamField(":STOPDATE","STOPDATE"),
																			  new ParamField(":LSTEXECDATE","LSTEXECDATE"),
																			  new ParamField(":EXECTIMES","EXECTIMES"),
																			  new ParamField(":OUTHOSMED","OUTHOSMED"),
																			  new ParamField(":MEDORDDOCTORID","MEDORDDOCTORID"),
																			  new ParamField(":MEDORDNURSEID","MEDORDNURSEID"),
																			  new ParamField(":STOPDOCTORID","STOPDOCTORID"),
																			  new ParamField(":STOPNURSEID","STOPNURSEID"),
																			  new ParamField(":OPERATORID","OPERATORID"),
																			  new ParamField(":DIAGNOSEID","DIAGNOSEID"),
																			  new ParamField(":WARN","WARN"),
																			  new ParamField(":NOTE","NOTE"),
																			  new ParamField(":ISSENDLEECHDOM","ISSENDLEECHDOM"),
																			  new ParamField(":INVALIDMARK","INVALIDMARK"),
																			  new ParamField(":INVALIDOPERATOR","INVALIDOPERATOR"),
																			  new ParamField(":INVALIDTIME","INVALIDTIME"),
																			  new ParamField(":DAYAMOUNT","DAYAMOUNT"),
																			  new ParamField(":STOPDOCDATE","STOPDOCDATE"),
																			  new ParamField(":ISAFFIRM","ISAFFIRM"),
																			  new ParamField(":AFFIRMANT","AFFIRMANT"),
																			  new ParamField(":AFFIRMTIME","AFFIRMTIME"),
                                                                               new ParamField(":PARENTNO","PARENTNO"),
                                                                              new ParamField(":CHILDNO","CHILDNO"),
                                                                              new ParamField(":INHOSID","INHOSID"),
                                                                              new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
																			  new ParamField(":PATIENTSDOCTORINFO","PATIENTSDOCTORINFO")};


							// Zero updated rows means no record matched the key, reported as a
							// failed update.
							int updatedRows = data.ExecuteNonQuery(changeRow,sqlStruct);
							if(updatedRows==0)
							{
								throw new LogonException("更新没有成功");
							}
							break;
					}
				}	
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}

		}

		/// <summary>
		/// Deletes one record for each row of the C_LONGTERMMEDORD table in entityData, matched on
		/// the four key columns. It uses every row regardless of RowState, so rows must hold
		/// readable key values.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				sqlStruct.SqlString = "DELETE FROM C_LONGTERMMEDORD WHERE PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
				// Only the four key columns are bound; the other columns of each row are ignored.
				sqlStruct.ParamFields=new ParamField[]{
																new ParamField(":PARENTNO","PARENTNO"),
																new ParamField(":CHILDNO","CHILDNO"),
																new ParamField(":INHOSID","INHOSID"),
																new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
																		 
													 };

				// Rows are processed in table order; a row with no matching record stops the loop
				// after earlier deletes have run.
				foreach(DataRow deleteRow in entityData.Tables["C_LONGTERMMEDORD"].Rows)
				{
					int ret = data.ExecuteNonQuery(deleteRow,sqlStruct);
					if(ret==0)
					{
						throw new LogonException("删除没有成功");
					}
				}	
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}	

	
		/// <summary>
		/// Selects a fixed list of 32 columns for the record matching the key, filling the
		/// C_LONGTERMMEDORD table of a new LongTermMedOrdData typed DataSet.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql="";
				QueryParameterCollection pc;
				EntityData.His.Doctor.LongTermMedOrdData dataSet=new EntityData.His.Doctor.LongTermMedOrdData();
				// The column list omits WARN, NOTE, NARID and the other later columns, so those
				// stay empty in the returned table.
				strSql="SELECT "
						+"C_LONGTERMMEDORD.STARTTIME,"
						+"C_LONGTERMMEDORD.PARENTNO,"
						+"C_LONGTERMMEDORD.CHILDNO,"
						+"C_LONGTERMMEDORD.ITEMNO,"
						+"C_LONGTERMMEDORD.MEDORDTYPE,"
						+"C_LONGTERMMEDORD.MEDORD,"
						+"C_LONGTERMMEDORD.FREQID,"
						+"C_LONGTERMMEDORD.USAGEID,"
						+"C_LONGTERMMEDORD.DOSE,"
						+"C_LONGTERMMEDORD.DOSEUNIT,"
						+"C_LONGTERMMEDORD.DOSECOUNT,"
						+"C_LONGTERMMEDORD.AMOUNT,"
						+"C_LONGTERMMEDORD.TOTALAMOUNT,"
						+"C_LONGTERMMEDORD.EXECOFFICEID,"
						+"C_LONGTERMMEDORD.UNITPRICE,"
						+"C_LONGTERMMEDORD.PAYSUM,"
						+"C_LONGTERMMEDORD.IRRRESULT,"
						+"C_LONGTERMMEDORD.CHILDREN,"
						+"C_LONGTERMMEDORD.OCCURDATE,"
						+"C_LONGTERMMEDORD.STOPDATE,"
						+"C_LONGTERMMEDORD.LSTEXECDATE,"
						+"C_LONGTERMMEDORD.EXECTIMES,"
						+"C_LONGTERMMEDORD.OUTHOSMED,"
						+"C_LONGTERMMEDORD.MEDORDDOCTORID,"
						+"C_LONGTERMMEDORD.MEDORDNURSEID,"
						+"C_LONGTERMMEDORD.STOPDOCTORID,"
						+"C_LONGTERMMEDORD.STOPNURSEID,"
						+"C_LONGTERMMEDORD.INHOSID,"
						+"C_LONGTERMMEDORD.CURRENTINHOSMARK,"
						+"C_LONGTERMMEDORD.OPERATORID,"
						+"C_LONGTERMMEDORD.DIAGNOSEID,"
						+"C_LONGTERMMEDORD.STOPDOCDATE "
						+"FROM C_LONGTERMMEDORD WHERE PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
				// The single strKeyValue is bound to all four key placeholders; three are
				// converted with Convert.ToInt32, so a value that cannot become an Int32 throws
				// before the query runs.
				pc = new QueryParameterCollection(4);
				pc.Add(":PARENTNO",Convert.ToInt32(strKeyValue));
				pc.Add(":CHILDNO",Convert.ToInt32(strKeyValue));
				pc.Add(":INHOSID",strKeyValue);
				pc.Add(":CURRENTINHOSMARK",Convert.ToInt32(strKeyValue));
				
				// Results load into the typed DataSet's C_LONGTERMMEDORD table; no match gives an
				// empty table rather than an error.
				data.ExecuteDataset(strSql,pc,dataSet,"C_LONGTERMMEDORD");
				return dataSet;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
        private void insertRequisition(DataSet entityData)
        {
            DataRow insertRow = null;
            EntityData.His.Doctor.RequisitionData data = new RequisitionData();
            foreach (DataRow row in entityData.Tables[0].Rows)
            {
                if (row["MEDORDTYPE"].ToString().Trim() == "检查化验")
                {
                    insertRow = data.Tables[0].NewRow();

                    insertRow[""] = "";
                    data.Tables[0].Rows.Add(insertRow);
                   


                }
               
            }

        }	
		/// <summary>
		/// Selects every column of the record whose four keys come from KeyValue in this order:
		/// PARENTNO, CHILDNO, INHOSID, CURRENTINHOSMARK. A list with fewer than four entries throws
		/// an ArgumentOutOfRangeException, which is wrapped.
		/// </summary>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql="";
				QueryParameterCollection pc;
				EntityData.His.Doctor.LongTermMedOrdData dataSet=new EntityData.His.Doctor.LongTermMedOrdData();
				strSql="SELECT * FROM C_LONGTERMMEDORD "
					+"WHERE PARENTNO=:PARENTNO "
					+"AND CHILDNO=:CHILDNO "
					+"AND INHOSID=:INHOSID "
					+"AND CURRENTINHOSMARK=:CURRENTINHOSMARK ";
				
				pc = new QueryParameterCollection(4);
				// PARENTNO, CHILDNO and CURRENTINHOSMARK are converted to Int32, while INHOSID at
				// index 2 is passed unconverted.
				pc.Add(":PARENTNO",Convert.ToInt32(KeyValue[0]));
				pc.Add(":CHILDNO",Convert.ToInt32(KeyValue[1]));
				pc.Add(":INHOSID",KeyValue[2]);
				pc.Add(":CURRENTINHOSMARK",Convert.ToInt32(KeyValue[3]));
				
				// The typed table is filled by name; with no matching record it stays empty.
				data.ExecuteDataset(strSql,pc,dataSet,"C_LONGTERMMEDORD");
				return dataSet;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Returns all C_LONGTERMMEDORD rows whose ITEMNO equals itemid, each extended with
		/// INHOSTIMES and LISITEM from related tables, in a new untyped DataSet.
		/// </summary>
		public DataSet FindItemData(string itemid)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql="";
				QueryParameterCollection pc;
                DataSet ds = new DataSet();		
                // The LEFT JOINs keep every matching order even when no record or summary row
                // matches, leaving INHOSTIMES or LISITEM null. If several D_SUMMARY_INFO rows
                // share an ITEMID, the order row appears once for each of them. INHOSTIMES matches
                // on both INHOSID and CURRENTINHOSMARK.
                strSql = " SELECT C.*," +
                         "        H.INHOSTIMES," +
                         "        D.LISITEM " +
                         "   FROM C_LONGTERMMEDORD C " +
                         "   LEFT JOIN H_INHOS_RECORD H " +
                         "     ON H.INHOSID = C.INHOSID" +
                         "    AND H.CURRENTINHOSMARK = C.CURRENTINHOSMARK" +
                         "   LEFT JOIN D_SUMMARY_INFO D" +
                         "     ON D.ITEMID =C.ITEMNO " +
                         "  WHERE ITEMNO=@ITEMNO ";
				pc = new QueryParameterCollection(1);
				// The parameter name must match the @ITEMNO placeholder in the query text exactly.
				pc.Add("@ITEMNO",itemid);

				// No table name is passed, so the result table takes whatever name ExecuteDataset
				// assigns.
				data.ExecuteDataset(strSql,pc,ds);
				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
	}
}
