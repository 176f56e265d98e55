/*
 * Reads and writes rows of C_TEMPMEDORD, each identified by PARENTNO, CHILDNO, INHOSID and
 * CURRENTINHOSMARK, and joins them to catalog (T_CODEX), usage, frequency, office, user, stay and
 * patient tables for listing. Writes take a DataSet whose C_TEMPMEDORD table supplies row values
 * by column name, while reads build SQL text, bind a QueryParameterCollection and fill a new
 * DataSet. Four reads finish their WHERE clause at run time by replacing the ~@~ marker with a
 * filter chosen by IsApplication. Execution is tracked in EXECTIMES, which UpdateExecTimes raises
 * from zero and MinusExecTimes lowers, and several queries keep only rows where it is still zero.
 * All methods except GetNonExecTPatient and UpdateAppStatus share the connection given to the
 * constructor, and those two open and close a connection of their own.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using Sylatro.Framework.Common;
using EntityData.His.Doctor;

namespace EntityDAO.His.Doctor
{
	/// <summary>
	/// Data access for the C_TEMPMEDORD table. Most methods run on the IDataAccess given to the
	/// constructor and wrap every failure in a LogonException that carries the original message and
	/// inner exception.
	/// </summary>
	public class TempMedOrdDAO : IEntityDAO
	{
       /// <summary>
       /// The caller supplies this and owns it. After the parameterless constructor it stays null,
       /// and every method that uses it fails until it is set.
       /// </summary>
       private IDataAccess data;


       /// <summary>
       /// Leaves the data field null. Only GetNonExecTPatient and UpdateAppStatus can be called on
       /// an instance built this way, because they create and open a connection from
       /// DataAccessFactory instead of using the field.
       /// </summary>
       public TempMedOrdDAO()
       {
       }

       /// <summary>
       /// Keeps the caller's IDataAccess as given, without a null check. No method here opens or
       /// closes this connection, so it has to be ready for statements whenever a method is called.
       /// </summary>
       public TempMedOrdDAO(IDataAccess data)
       {
           this.data = data;
       }
       /// <summary>
       /// 插入病人临时医嘱
       /// </summary>
       /// <param name="entityData"></param>
       public void insertEntity(DataSet entityData)
       {
           // Everything inside the try, including the LogonException thrown for a row that affects
           // nothing, reaches the catch below and is wrapped again. Callers therefore receive an
           // outer LogonException whose inner exception is the original one.
           try
           {
               // One SqlStruct, built once, is reused for every row. Only the row passed with it
               // to ExecuteNonQuery changes between passes.
               SqlStruct sql = new SqlStruct();
               // Every column named here has a matching placeholder in VALUES and a ParamField
               // below with the same name. A column added to the table needs all three edits, or
               // the statement and its bindings fall out of step.
               sql.SqlString = "INSERT INTO C_TEMPMEDORD (MEDORDDOCTORID,MEDORDNURSEID,INHOSID,CURRENTINHOSMARK,OPERATORID,DIAGNOSEID,STARTTIME,PARENTNO,CHILDNO,ITEMNO,MEDORDTYPE,MEDORD,FREQID,USAGEID,DOSE,DOSEUNIT,DOSECOUNT,AMOUNT,TOTALAMOUNT,EXECOFFICEID,UNITPRICE,PAYSUM,IRRRESULT,CHILDREN,OCCURDATE,LSTEXECDATE,EXECTIMES,OUTHOSMED,WARN,NOTE,INVALIDMARK,INVALIDOPERATOR,INVALIDTIME,OPERATIONID,NARID,ISAPPLICATION,AFFIRMANT,ISAFFIRM,AFFIRMTIME,PATIENTSDOCTORINFO,AUSECHOICE,AUSESPECIALDRUGR) values (:MEDORDDOCTORID,:MEDORDNURSEID,:INHOSID,:CURRENTINHOSMARK,:OPERATORID,:DIAGNOSEID,:STARTTIME,:PARENTNO,:CHILDNO,:ITEMNO,:MEDORDTYPE,:MEDORD,:FREQID,:USAGEID,:DOSE,:DOSEUNIT,:DOSECOUNT,:AMOUNT,:TOTALAMOUNT,:EXECOFFICEID,:UNITPRICE,:PAYSUM,:IRRRESULT,:CHILDREN,:OCCURDATE,:LSTEXECDATE,:EXECTIMES,:OUTHOSMED,:WARN,:NOTE,:INVALIDMARK,:INVALIDOPERATOR,:INVALIDTIME,:OPERATIONID,:NARID,:ISAPPLICATION,:AFFIRMANT,:ISAFFIRM,:AFFIRMTIME,:PATIENTSDOCTORINFO,:AUSECHOICE,:AUSESPECIALDRUGR)";
               // Each ParamField pairs a placeholder with a column name of the row passed to
               // ExecuteNonQuery. The rows in the C_TEMPMEDORD table must therefore carry columns
               // of every name listed.
               sql.ParamFields = new ParamField[] {
																	new ParamField(":MEDORDDOCTORID","MEDORDDOCTORID"),
																	new ParamField(":MEDORDNURSEID","MEDORDNURSEID"),
																	new ParamField(":INHOSID","INHOSID"),
																	new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
																	new ParamField(":OPERATORID","OPERATORID"),
																	new ParamField(":DIAGNOSEID","DIAGNOSEID"),																	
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
																	new ParamField(":LSTEXECDATE","LSTEXECDATE"),
																	new ParamField(":EXECTIMES","EXECTIMES"),
																	new ParamField(":OUTHOSMED","OUTHOSMED"),
																	new ParamField(":WARN","WARN"),
																	new ParamField(":NOTE","NOTE"),
																	new ParamField(":INVALIDMARK","INVALIDMARK"),
																	new ParamField(":INVALIDOPERATOR","INVALIDOPERATOR"),
																	new ParamField(":INVALIDTIME","INVALIDTIME"),
																	new ParamField(":OPERATIONID","OPERATIONID"),
																	new ParamField(":NARID","NARID"),	
																	new ParamField(":ISAPPLICATION","ISAPPLICATION"),
																    new ParamField(":AFFIRMANT","AFFIRMANT"),
																    new ParamField(":ISAFFIRM","ISAFFIRM"),
																    new ParamField(":AFFIRMTIME","AFFIRMTIME"),
																	new ParamField(":PATIENTSDOCTORINFO","PATIENTSDOCTORINFO"),
                                                                    new ParamField(":AUSECHOICE","AUSECHOICE"),
                                                                    new ParamField(":AUSESPECIALDRUGR","AUSESPECIALDRUGR")
																  };
               // Holds the affected-row count of the latest statement only. It is checked per row
               // and not summed.
               int OperateCount;
               // Every row of the table is visited whatever its RowState. A set without a
               // C_TEMPMEDORD table makes Tables return null, and the loop throws. An empty table
               // writes nothing, and the method returns normally. A row already marked Deleted
               // cannot be read, so the PAYSUM step throws for it.
               foreach (DataRow dr in entityData.Tables["C_TEMPMEDORD"].Rows)
               {
                   // The edit is opened and closed around the one assignment, so the new PAYSUM is
                   // committed to the row before ExecuteNonQuery reads it.
                   dr.BeginEdit();
                   // PAYSUM is always recomputed here as TOTALAMOUNT times UNITPRICE, rounded to
                   // two places, so any PAYSUM the caller put in the row is overwritten. For
                   // example, 3 × 12.50 stores 37.50. A DBNull in either source column makes
                   // Convert.ToDecimal throw, and that aborts the whole insert.
                   dr["PAYSUM"] = DecimalRound.Round((Convert.ToDecimal(dr["TOTALAMOUNT"])) * (Convert.ToDecimal(dr["UNITPRICE"])), 2);
                   // The caller's rows are edited directly. After EndEdit an Unchanged row becomes
                   // Modified and an Added row stays Added in the caller's DataSet.
                   dr.EndEdit();
                   // Each row is written by its own statement. A row that affects nothing stops
                   // the loop, and the rows already written by earlier passes are not undone in
                   // this method.
                   OperateCount = data.ExecuteNonQuery(dr, sql);
                   // A count of zero means the INSERT reported no row written. The loop stops
                   // there, and later rows are not attempted.
                   if (OperateCount == 0)
                   {
                       throw new LogonException("插入没有成功");
                   }
               }
           }
           catch (Exception ex)
           {
               // The outer exception's Message equals the inner one's, so a caller that reads only
               // Message sees the text of the original failure.
               throw new LogonException(ex.Message, ex);
           }
       }

       /// <summary>
       /// 更新病人临时医嘱
       /// </summary>
       /// <param name="entityData"></param>
       public void updateEntity(DataSet entityData)
       {
           // As in insertEntity, the zero-count errors thrown inside the switch are caught below
           // and wrapped again.
           try
           {
               // A single SqlStruct serves every row. Each case below overwrites both SqlString
               // and ParamFields before executing, so a statement never carries over from one
               // row's case into the next.
               SqlStruct sql = new SqlStruct();
               // Only the added, deleted and modified rows are visited. When the set has no
               // changes at all, GetChanges returns null and the loop fails before any statement
               // runs.
               foreach (DataRow dr in entityData.GetChanges().Tables["C_TEMPMEDORD"].Rows)
               {
                   // GetChanges hands back a copy of the changed rows. The rounding, RejectChanges
                   // and the state changes below touch that copy and not the caller's DataSet, and
                   // nothing here calls AcceptChanges on the caller's rows. Deleted rows are
                   // passed over here because their current values cannot be read.
                   if (dr.RowState != DataRowState.Deleted)
                   {
                       dr.BeginEdit();
                       // Unlike insertEntity, PAYSUM is only rounded to two places here and is not
                       // recomputed from amount and price.
                       dr["PAYSUM"] = DecimalRound.Round(Convert.ToDouble(dr["PAYSUM"]), 2);
                       dr.EndEdit();
                   }
                   // Declared on each pass. Each case assigns it before reading it.
                   int OperateCount;
                   // Only Added, Deleted and Modified rows arrive from GetChanges, and there is no
                   // default case, so any other state would pass through without a statement. Rows
                   // run in the order they arrive, with no grouping of inserts, deletes and
                   // updates.
                   switch (dr.RowState)
                   {
                       // A new row takes the shorter column list below, not the one used by
                       // insertEntity.
                       case DataRowState.Added:
                           // This insert writes fewer columns than insertEntity. AFFIRMANT,
                           // ISAFFIRM, AFFIRMTIME, AUSECHOICE and AUSESPECIALDRUGR are not set on
                           // this path.
                           sql.SqlString = "INSERT INTO C_TEMPMEDORD (MEDORDDOCTORID,MEDORDNURSEID,INHOSID,CURRENTINHOSMARK,OPERATORID,DIAGNOSEID,STARTTIME,PARENTNO,CHILDNO,ITEMNO,MEDORDTYPE,MEDORD,FREQID,USAGEID,DOSE,DOSEUNIT,DOSECOUNT,AMOUNT,TOTALAMOUNT,EXECOFFICEID,UNITPRICE,PAYSUM,IRRRESULT,CHILDREN,OCCURDATE,LSTEXECDATE,EXECTIMES,OUTHOSMED,WARN,NOTE,INVALIDMARK,INVALIDOPERATOR,INVALIDTIME,OPERATIONID,NARID,ISAPPLICATION,PATIENTSDOCTORINFO) values (:MEDORDDOCTORID,:MEDORDNURSEID,:INHOSID,:CURRENTINHOSMARK,:OPERATORID,:DIAGNOSEID,:STARTTIME,:PARENTNO,:CHILDNO,:ITEMNO,:MEDORDTYPE,:MEDORD,:FREQID,:USAGEID,:DOSE,:DOSEUNIT,:DOSECOUNT,:AMOUNT,:TOTALAMOUNT,:EXECOFFICEID,:UNITPRICE,:PAYSUM,:IRRRESULT,:CHILDREN,:OCCURDATE,:LSTEXECDATE,:EXECTIMES,:OUTHOSMED,:WARN,:NOTE,:INVALIDMARK,:INVALIDOPERATOR,:INVALIDTIME,:OPERATIONID,:NARID,:ISAPPLICATION,:PATIENTSDOCTORINFO)";
                           // These bindings match the shorter INSERT one for one and end at
                           // PATIENTSDOCTORINFO.
                           sql.ParamFields = new ParamField[] {
																				  new ParamField(":MEDORDDOCTORID","MEDORDDOCTORID"),
																				  new ParamField(":MEDORDNURSEID","MEDORDNURSEID"),
																				  new ParamField(":INHOSID","INHOSID"),
																				  new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
																				  new ParamField(":OPERATORID","OPERATORID"),
																				  new ParamField(":DIAGNOSEID","DIAGNOSEID"),																	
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
																				  new ParamField(":LSTEXECDATE","LSTEXECDATE"),
																				  new ParamField(":EXECTIMES","EXECTIMES"),
																				  new ParamField(":OUTHOSMED","OUTHOSMED"),
																				  new ParamField(":WARN","WARN"),
																				  new ParamField(":NOTE","NOTE"),
																				  new ParamField(":INVALIDMARK","INVALIDMARK"),
																				  new ParamField(":INVALIDOPERATOR","INVALIDOPERATOR"),
																				  new ParamField(":INVALIDTIME","INVALIDTIME"),
																				  new ParamField(":OPERATIONID","OPERATIONID"),
																				  new ParamField(":NARID","NARID"),	
																				  new ParamField(":ISAPPLICATION","ISAPPLICATION"),
																				  new ParamField(":PATIENTSDOCTORINFO","PATIENTSDOCTORINFO")
			};
                           // Returns the number of rows the INSERT wrote for this Added row.
                           OperateCount = data.ExecuteNonQuery(dr, sql);
                           if (OperateCount == 0)
                           {
                               // The message text is the same as the one insertEntity uses for a
                               // failed insert, so the two paths cannot be told apart by message
                               // alone.
                               throw new LogonException("插入没有成功");
                           }
                           break;
                       // Deleted rows reach this case untouched, because the rounding step above
                       // passed them over.
                       case DataRowState.Deleted:
                           // PARENTNO, CHILDNO, INHOSID and CURRENTINHOSMARK together identify one
                           // order row. The same four columns are used by every keyed statement in
                           // this class.
                           sql.SqlString = "DELETE FROM C_TEMPMEDORD WHERE PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                           // Only the four key columns are bound, so no other value of the deleted
                           // row is needed.
                           sql.ParamFields = new ParamField[] {
																	new ParamField(":PARENTNO","PARENTNO"),
																	new ParamField(":CHILDNO","CHILDNO"),
																	new ParamField(":INHOSID","INHOSID"),
																	new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK")
																  };
                           // The current values of a deleted row cannot be read. RejectChanges
                           // restores the original values so that the key parameters can be filled
                           // from the row.
                           dr.RejectChanges();
                           // After RejectChanges the row in the copy is no longer in the Deleted
                           // state. The switch has already chosen this case, though, so the stored
                           // row is still deleted.
                           OperateCount = data.ExecuteNonQuery(dr, sql);
                           // Zero affected rows means no stored row matched the four original key
                           // values.
                           if (OperateCount == 0)
                           {
                               throw new LogonException("删除没有成功");
                           }
                           break;
                       // AFFIRMANT, ISAFFIRM, AFFIRMTIME, AUSECHOICE and AUSESPECIALDRUGR are also
                       // left out of SET, so those columns keep their stored values on this path.
                       // UpdateNotIsAffirmEntity is the method that writes the three confirmation
                       // columns.
                       case DataRowState.Modified:
                           // The four key columns and EXECTIMES are left out of SET. An update
                           // therefore never moves a row to another key and never changes its
                           // execution count.
                           sql.SqlString = "UPDATE C_TEMPMEDORD SET MEDORDDOCTORID=:MEDORDDOCTORID,MEDORDNURSEID=:MEDORDNURSEID,OPERATORID=:OPERATORID,DIAGNOSEID=:DIAGNOSEID,STARTTIME=:STARTTIME,ITEMNO=:ITEMNO,MEDORDTYPE=:MEDORDTYPE,MEDORD=:MEDORD,FREQID=:FREQID,USAGEID=:USAGEID,DOSE=:DOSE,DOSEUNIT=:DOSEUNIT,DOSECOUNT=:DOSECOUNT,AMOUNT=:AMOUNT,TOTALAMOUNT=:TOTALAMOUNT,EXECOFFICEID=:EXECOFFICEID,UNITPRICE=:UNITPRICE,PAYSUM=:PAYSUM,IRRRESULT=:IRRRESULT,CHILDREN=:CHILDREN,OCCURDATE=:OCCURDATE,LSTEXECDATE=:LSTEXECDATE,OUTHOSMED=:OUTHOSMED,WARN=:WARN ,NOTE=:NOTE ,INVALIDMARK=:INVALIDMARK ,INVALIDOPERATOR=:INVALIDOPERATOR,INVALIDTIME=:INVALIDTIME,OPERATIONID=:OPERATIONID,NARID=:NARID,ISAPPLICATION=:ISAPPLICATION,PATIENTSDOCTORINFO = :PATIENTSDOCTORINFO WHERE PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK ";
                           // The four key parameters near the end of this list feed only the WHERE
                           // clause.
                           sql.ParamFields = new ParamField[] {
																	new ParamField(":MEDORDDOCTORID","MEDORDDOCTORID"),
																	new ParamField(":MEDORDNURSEID","MEDORDNURSEID"),
																	new ParamField(":OPERATORID","OPERATORID"),
																	new ParamField(":DIAGNOSEID","DIAGNOSEID"),																	
																	new ParamField(":STARTTIME","STARTTIME"),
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
																	new ParamField(":LSTEXECDATE","LSTEXECDATE"),
																	new ParamField(":OUTHOSMED","OUTHOSMED"),
																	new ParamField(":WARN","WARN"),
																	new ParamField(":NOTE","NOTE"),
																	new ParamField(":INVALIDMARK","INVALIDMARK"),
																	new ParamField(":INVALIDOPERATOR","INVALIDOPERATOR"),
																	new ParamField(":INVALIDTIME","INVALIDTIME"),
																	new ParamField(":OPERATIONID","OPERATIONID"),
																	new ParamField(":NARID","NARID"),	
																	new ParamField(":ISAPPLICATION","ISAPPLICATION"),
																	new ParamField(":PARENTNO","PARENTNO"),
																	new ParamField(":CHILDNO","CHILDNO"),
																	new ParamField(":INHOSID","INHOSID"),
																	new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
																	new ParamField(":PATIENTSDOCTORINFO","PATIENTSDOCTORINFO")
																  };
                           // Executed once per Modified row, using the row's values after the
                           // PAYSUM rounding.
                           OperateCount = data.ExecuteNonQuery(dr, sql);
                           if (OperateCount == 0)
                           {
                               // Zero means no stored row carried the four key values of this row.
                               throw new LogonException("更新没有成功");
                           }
                           break;
                   }
               }
           }
           catch (Exception ex)
           {
               // No transaction is opened in this method, so statements run for earlier rows stay
               // in place when a later row fails.
               throw new LogonException(ex.Message, ex);
           }
       }

       /// <summary>
       /// 删除病人临时医嘱
       /// </summary>
       /// <param name="entityData"></param>
       public void deleteEntity(DataSet entityData)
       {
           // As in the other write methods, the zero-count LogonException raised inside is wrapped
           // again by the catch.
           try
           {
               // Built once and reused for each row, because only the key values differ from row
               // to row.
               SqlStruct sql = new SqlStruct();
               // The rows are deleted by their four-part key. A row that matches nothing stops the
               // loop with an error.
               sql.SqlString = "DELETE FROM C_TEMPMEDORD WHERE PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
               // Only the key columns of each row are bound. The other columns of the rows passed
               // in are not read.
               sql.ParamFields = new ParamField[] {
															new ParamField(":PARENTNO","PARENTNO"),
															new ParamField(":CHILDNO","CHILDNO"),
															new ParamField(":INHOSID","INHOSID"),
															new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK")
														  };
               int OperateCount;
               // Unlike updateEntity, this walks the table's rows directly and does not use
               // GetChanges, so every row in the table is treated as one to delete whatever its
               // RowState. A missing C_TEMPMEDORD table makes Tables return null, and the loop
               // throws.
               foreach (DataRow dr in entityData.Tables["C_TEMPMEDORD"].Rows)
               {
                   // One statement runs per row, in table order. Rows deleted before a failure
                   // stay deleted.
                   OperateCount = data.ExecuteNonQuery(dr, sql);
                   if (OperateCount == 0)
                   {
                       throw new LogonException("删除没有成功");
                   }
               }
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
       }

       /// <summary>
       /// 根据病人的住院标识和诊断号查询病人临时医嘱
       /// </summary>
       /// <param name="strKeyValue"></param>
       /// <returns></returns>
       public DataSet FindByPrimaryKey(object strKeyValue)
       {
           try
           {
               SqlStruct sql = new SqlStruct();
               string strSqlString = "";
               // A typed DataSet. The query result goes into its C_TEMPMEDORD table, and this same
               // instance is returned.
               TempMedOrdData tempMedOrdData = new TempMedOrdData();

               // Only the columns up to WARN are selected. NOTE, INVALIDMARK, the confirmation
               // columns and the rest are not read, so this overload gives callers no values for
               // them.
               strSqlString = "SELECT C_TEMPMEDORD.MEDORDDOCTORID,C_TEMPMEDORD.MEDORDNURSEID,C_TEMPMEDORD.INHOSID,C_TEMPMEDORD.CURRENTINHOSMARK,C_TEMPMEDORD.OPERATORID,C_TEMPMEDORD.DIAGNOSEID,C_TEMPMEDORD.STARTTIME,C_TEMPMEDORD.PARENTNO,C_TEMPMEDORD.CHILDNO,C_TEMPMEDORD.ITEMNO,C_TEMPMEDORD.MEDORDTYPE,C_TEMPMEDORD.MEDORD,C_TEMPMEDORD.FREQID,C_TEMPMEDORD.USAGEID,C_TEMPMEDORD.DOSE,C_TEMPMEDORD.DOSEUNIT,C_TEMPMEDORD.DOSECOUNT,C_TEMPMEDORD.AMOUNT,C_TEMPMEDORD.TOTALAMOUNT,C_TEMPMEDORD.EXECOFFICEID,C_TEMPMEDORD.UNITPRICE,C_TEMPMEDORD.PAYSUM,C_TEMPMEDORD.IRRRESULT,C_TEMPMEDORD.CHILDREN,C_TEMPMEDORD.OCCURDATE,C_TEMPMEDORD.LSTEXECDATE,C_TEMPMEDORD.EXECTIMES,C_TEMPMEDORD.OUTHOSMED,C_TEMPMEDORD.WARN from C_TEMPMEDORD WHERE PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
               QueryParameterCollection qpc = new QueryParameterCollection(4);
               // All four key parameters are filled from the single value passed in.
               qpc.Add(":PARENTNO", Convert.ToInt32(strKeyValue));
               // Each Convert.ToInt32 throws FormatException for text that is not a whole number,
               // and the catch wraps it. For example, a key value of "7" binds 7 to PARENTNO,
               // CHILDNO and CURRENTINHOSMARK and the text "7" to INHOSID, so only a row with all
               // four equal to 7 is found.
               qpc.Add(":CHILDNO", Convert.ToInt32(strKeyValue));
               // INHOSID is bound as the object given, without conversion.
               qpc.Add(":INHOSID", strKeyValue);
               qpc.Add(":CURRENTINHOSMARK", Convert.ToInt32(strKeyValue));
               // Fills the C_TEMPMEDORD table of the typed set. When nothing matches, that table
               // is left with no rows.
               data.ExecuteDataset(strSqlString, qpc, tempMedOrdData, "C_TEMPMEDORD");
               return tempMedOrdData;
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
       }

       /// <summary>
       /// 根据医嘱临时医嘱的PrimaryKey，住院号查找数据
       /// </summary>
       /// <param name="KeyValue"></param>
       /// <returns></returns>
       public DataSet FindByPrimaryKey(ArrayList KeyValue)
       {
           try
           {
               SqlStruct sql = new SqlStruct();
               string strSqlString = "";
               TempMedOrdData tempMedOrdData = new TempMedOrdData();
               // KeyValue must hold, in this order, PARENTNO, CHILDNO, INHOSID and
               // CURRENTINHOSMARK. Positions 0, 1 and 3 must convert to Int32.
               strSqlString = "SELECT * from C_TEMPMEDORD WHERE PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
               // Four parameters are bound, one per key column. An ArrayList with fewer than four
               // elements makes the indexer throw ArgumentOutOfRangeException, which the catch
               // wraps, and any extra elements are ignored.
               QueryParameterCollection qpc = new QueryParameterCollection(4);
               qpc.Add(":PARENTNO", Convert.ToInt32(KeyValue[0]));
               qpc.Add(":CHILDNO", Convert.ToInt32(KeyValue[1]));
               // INHOSID, at index 2, is bound as given without conversion, while the other three
               // pass through Convert.ToInt32. For example, the list {3, 1, "X", 2} selects
               // PARENTNO 3, CHILDNO 1, INHOSID "X" and CURRENTINHOSMARK 2.
               qpc.Add(":INHOSID", KeyValue[2]);
               qpc.Add(":CURRENTINHOSMARK", Convert.ToInt32(KeyValue[3]));
               // Unlike the object overload, SELECT * reads every column. The result lands in the
               // C_TEMPMEDORD table of the typed set that is returned.
               data.ExecuteDataset(strSqlString, qpc, tempMedOrdData, "C_TEMPMEDORD");
               return tempMedOrdData;
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
       }

       /// <summary>
       /// 根据医嘱下达日期查询病人的最新医嘱
       /// </summary>
       /// <param name="InHosID"></param>
       /// <returns></returns>
       public DataSet GetTempMedOrd(string InHosID, int IsApplication)
       {
           try
           {
               string strSqlString = "";
               QueryParameterCollection qpc;
               // The query result goes into this typed DataSet, which is returned.
               TempMedOrdData tempMedOrdData = new TempMedOrdData();

               // ~@~ is a placeholder that is swapped for an extra filter before the query runs.
               // The codex subquery joins each drug to its detail row so that ITEMNO can be
               // matched against LEECHDOMDETAILNO.
               strSqlString = @" SELECT C_TEMPMEDORD.*,T_CODEX.UNIT,T_CODEX.ANTIBACTERIALLEVEL,T_CODEX.TOXICITY,T_CODEX.INHOSPITALUNIT,
                                                 C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,
                                                 C_PERFORMFREQ.TIMES,T_OFFICE.OFFICE AS EXECOFFICENAME,T_CODEX.PACK,T_CODEX.CHANGERATIO,T_OFFICE.POSITION  
                                                 ,T_USERS.USERNAME AS MEDORDDOCTOR,T1.OPERATORNAME AS MEDORDNURSE,T2.OPERATORNAME AS OPERATOR 
                                                 FROM C_TEMPMEDORD 
                                                 LEFT JOIN T_USERS ON C_TEMPMEDORD.MEDORDDOCTORID = T_USERS.USERID 
                                                 LEFT JOIN T_OPERATOR T1 ON C_TEMPMEDORD.MEDORDNURSEID = T1.OPERATORID 
                                                 LEFT JOIN T_OPERATOR T2 ON C_TEMPMEDORD.OPERATORID =  T2.OPERATORID
                                                 LEFT JOIN C_MEDUSAGE ON C_TEMPMEDORD.USAGEID = C_MEDUSAGE.USAGEID
                                                 LEFT JOIN C_PERFORMFREQ ON C_TEMPMEDORD.FREQID = C_PERFORMFREQ.FREQID
                                                 LEFT JOIN T_OFFICE ON C_TEMPMEDORD.EXECOFFICEID  = T_OFFICE.OFFICEID
                                                 LEFT JOIN 
                                                                 (
                                                                   SELECT CURRENCYNAME, LEECHDOMCHEMNAME, 
                                                                   T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,ANTIBACTERIALLEVEL,
                                                                   EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, 
                                                                   FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, 
                                                                   LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, 
                                                                   CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,
                                                                   OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , 
                                                                   RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, 
                                                                   BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, 
                                                                   T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO 
                                                                   FROM T_CODEX ,T_CODEX_DETAIL 
                                                                   WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO 
                                                                 ) T_CODEX 
                                                   ON T_CODEX.LEECHDOMNO=C_TEMPMEDORD.ITEMNO
                                                 WHERE INHOSID=:INHOSID ~@~ 
                                                 ORDER BY PARENTNO,CHILDNO ";
               // For IsApplication values other than 0, -1 and 2, no branch assigns this variable,
               // and the marker is replaced by this initial value.
               string strAddString = "";
               // IsApplication picks the filter. With 0, rows with ISAPPLICATION 0 or 1 are
               // returned, and only those that are not invalidated. With -1, only rows with
               // ISAPPLICATION -1 are returned, again only those not invalidated. With 2, or any
               // other value, nothing is added and invalidated rows are included too.
               if (IsApplication == 0 )
               {
                   strAddString = " AND (ISAPPLICATION=@ISAPPLICATION OR ISAPPLICATION=1) AND INVALIDMARK = 0 ";
               }
               else if (IsApplication == -1)
               {
                   strAddString = " AND ISAPPLICATION=@ISAPPLICATION AND INVALIDMARK = 0 ";
               }
               else if (IsApplication == 2)
               {
                   // A single space replaces the marker, which leaves the WHERE clause filtering
                   // on INHOSID alone.
                   strAddString = " ";
               }
               // Trace for IsApplication -1: the WHERE clause becomes INHOSID=:INHOSID AND
               // ISAPPLICATION=@ISAPPLICATION AND INVALIDMARK = 0, followed by ORDER BY
               // PARENTNO,CHILDNO, and -1 is bound below.
               strSqlString = strSqlString.Replace("~@~", strAddString);
               qpc = new QueryParameterCollection(2);
               // INHOSID alone picks the patient. Rows from every CURRENTINHOSMARK of that INHOSID
               // come back together, ordered by PARENTNO and then CHILDNO.
               qpc.Add(":INHOSID", InHosID);
               // The @ISAPPLICATION parameter is added only for the two cases whose filter text
               // names it, so the parameters and the SQL stay in step.
               if (IsApplication == 0 || IsApplication == -1)
               {
                   qpc.Add("@ISAPPLICATION", IsApplication);
               }
               // Every join is a LEFT JOIN. An order keeps its row even when its user, operators,
               // usage, frequency, office or catalog entry is missing, and it shows nulls in those
               // columns.
               data.ExecuteDataset(strSqlString, qpc, tempMedOrdData, "C_TEMPMEDORD");
               return tempMedOrdData;
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
       }
       /// <summary>
       /// 根据医嘱下达日期与是否已被修订过查询病人有效的最新医嘱
       /// </summary>
       /// <param name="InHosID">病人InHosID</param>
       /// <param name="isAffirm">是否已被修订过</param>
       /// <returns>返回病人有效的最新医嘱</returns>
       public DataSet GetTempMedOrdIsAffirm(string InHosID, int isAffirm, int IsApplication)
       {
           try
           {
               string strSqlString = "";
               QueryParameterCollection qpc;
               TempMedOrdData tempMedOrdData = new TempMedOrdData();
               // INVALIDMARK = 0 sits outside the placeholder here, so invalidated rows are never
               // returned, whatever IsApplication is.
               strSqlString = @" SELECT C_TEMPMEDORD.*,T_CODEX.UNIT,T_CODEX.ANTIBACTERIALLEVEL,T_CODEX.TOXICITY,T_CODEX.INHOSPITALUNIT,
                                                 C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,
                                                 C_PERFORMFREQ.TIMES,T_OFFICE.OFFICE AS EXECOFFICENAME,T_CODEX.PACK,T_CODEX.CHANGERATIO,T_OFFICE.POSITION  
                                                 ,T_USERS.USERNAME AS MEDORDDOCTOR,T1.OPERATORNAME AS MEDORDNURSE,T2.OPERATORNAME AS OPERATOR 
                                                 FROM C_TEMPMEDORD 
                                                 LEFT JOIN T_USERS ON C_TEMPMEDORD.MEDORDDOCTORID = T_USERS.USERID 
                                                 LEFT JOIN T_OPERATOR T1 ON C_TEMPMEDORD.MEDORDNURSEID = T1.OPERATORID 
                                                 LEFT JOIN T_OPERATOR T2 ON C_TEMPMEDORD.OPERATORID = T2.OPERATORID
                                                 LEFT JOIN C_MEDUSAGE ON C_TEMPMEDORD.USAGEID = C_MEDUSAGE.USAGEID
                                                 LEFT JOIN C_PERFORMFREQ ON C_TEMPMEDORD.FREQID = C_PERFORMFREQ.FREQID
                                                 LEFT JOIN T_OFFICE ON C_TEMPMEDORD.EXECOFFICEID  = T_OFFICE.OFFICEID
                                                 LEFT JOIN 
                                                                 (
                                                                   SELECT CURRENCYNAME, LEECHDOMCHEMNAME, 
                                                                   T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,ANTIBACTERIALLEVEL,
                                                                   EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, 
                                                                   FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, 
                                                                   LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, 
                                                                   CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,
                                                                   OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , 
                                                                   RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, 
                                                                   BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, 
                                                                   T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO 
                                                                   FROM T_CODEX ,T_CODEX_DETAIL 
                                                                   WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO 
                                                                 ) T_CODEX 
                                                 ON T_CODEX.LEECHDOMNO=C_TEMPMEDORD.ITEMNO
                                                                
                                                 WHERE INHOSID=:INHOSID AND ISAFFIRM=:ISAFFIRM ~@~ AND INVALIDMARK = 0 ORDER BY PARENTNO,CHILDNO ";
               // Any IsApplication other than 0 and -1 leaves the marker replaced with this
               // initial value, and no extra condition is added.
               string strAddString = "";
               // Only 0 and -1 add a filter. Any other value leaves ISAPPLICATION unfiltered.
               if (IsApplication == 0)
               {
                   // With 0, the query keeps rows whose ISAPPLICATION is 0 or 1. The 0 comes from
                   // the parameter bound below.
                   strAddString = " AND (ISAPPLICATION=@ISAPPLICATION OR ISAPPLICATION=1) ";
               }
               else if (IsApplication == -1)
               {
                   strAddString = " AND ISAPPLICATION=@ISAPPLICATION ";
               }
               // Trace for isAffirm 1 and IsApplication 0: the WHERE clause reads INHOSID=:INHOSID
               // AND ISAFFIRM=:ISAFFIRM AND (ISAPPLICATION=@ISAPPLICATION OR ISAPPLICATION=1) AND
               // INVALIDMARK = 0, with 1 and 0 bound.
               strSqlString = strSqlString.Replace("~@~", strAddString);
               qpc = new QueryParameterCollection(3);
               qpc.Add(":INHOSID", InHosID);
               // isAffirm is compared for equality, so each call returns one confirmation state
               // only.
               qpc.Add(":ISAFFIRM", isAffirm);
               // Bound only when the inserted filter text names this parameter.
               if (IsApplication == 0 || IsApplication == -1)
               {
                   qpc.Add("@ISAPPLICATION", IsApplication);
               }
               // The rows go to the C_TEMPMEDORD table of the returned typed set, ordered by
               // PARENTNO and then CHILDNO, across every stay of the INHOSID.
               data.ExecuteDataset(strSqlString, qpc, tempMedOrdData, "C_TEMPMEDORD");
               return tempMedOrdData;
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
       }




       /// <summary>
       /// 根据医嘱下达日期查询对应病人未执行的医嘱
       /// </summary>
       /// <param name="InHosID"></param>
       /// <returns></returns>
       public DataSet GetNonExecTempMedOrd(string InHosID, int IsApplication)
       {
           try
           {
               string strSqlString = "";
               QueryParameterCollection qpc;
               TempMedOrdData tempMedOrdData = new TempMedOrdData();

               // EXECTIMES = 0 keeps only orders that have not been executed yet. The inner join
               // to T_MEDICARE_CLASS drops codex rows that have no matching medicare class, and
               // those orders then show null codex columns.
               strSqlString = @" SELECT T_USERS.USERNAME,C_TEMPMEDORD.*,T_CODEX.LEECHDOMCLASS,T_CODEX.LEECHDOMUSE, T_CODEX.UNIT,T_CODEX.INHOSPITALUNIT,T_CODEX.MEDICARETYPE,C_MEDUSAGE.MEDUSAGE,
                            C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,
                            C_PERFORMFREQ.TIMES,T_OFFICE.OFFICE AS EXECOFFICENAME,T_CODEX.PACK,T_CODEX.CHANGERATIO,T_OFFICE.POSITION,MEDICARECLASS 
                            FROM C_TEMPMEDORD 
                            LEFT JOIN C_MEDUSAGE ON C_TEMPMEDORD.USAGEID = C_MEDUSAGE.USAGEID
                            LEFT JOIN C_PERFORMFREQ ON C_TEMPMEDORD.FREQID = C_PERFORMFREQ.FREQID
                            LEFT JOIN T_OFFICE ON C_TEMPMEDORD.EXECOFFICEID  = T_OFFICE.OFFICEID 
                            LEFT JOIN T_USERS ON T_USERS.USERID=C_TEMPMEDORD.MEDORDDOCTORID
                            LEFT JOIN 
                            (
                              SELECT CURRENCYNAME, LEECHDOMCHEMNAME, 
                              T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,
                              EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, 
                              FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, 
                              LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, 
                              CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,
                              OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , 
                              RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, 
                              BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, 
                              T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO,T_MEDICARE_CLASS.MEDICARECLASS 
                              FROM T_CODEX ,T_CODEX_DETAIL,T_MEDICARE_CLASS 
                              WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO 
                              AND T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE
                            ) T_CODEX 
                            ON T_CODEX.LEECHDOMNO=C_TEMPMEDORD.ITEMNO

                            WHERE INHOSID=:INHOSID AND EXECTIMES=0 AND INVALIDMARK=0  
                             ~@~  
                            ORDER BY PARENTNO,CHILDNO ";

               // Values other than 0 and -1 add no condition, so rows with any ISAPPLICATION value
               // pass.
               string strAddString = "";
               // The same IsApplication rules apply as in GetTempMedOrd, except that the value 2
               // is not treated specially.
               if (IsApplication == 0 )
               {
                    strAddString =" AND (ISAPPLICATION=@ISAPPLICATION OR ISAPPLICATION=1) ";
               }
               else if (IsApplication == -1)
               {
                   strAddString = " AND ISAPPLICATION=@ISAPPLICATION ";
               }
               // With IsApplication 0, the tail of the WHERE clause reads EXECTIMES=0 AND
               // INVALIDMARK=0 AND (ISAPPLICATION=@ISAPPLICATION OR ISAPPLICATION=1).
               strSqlString = strSqlString.Replace("~@~", strAddString);
               qpc = new QueryParameterCollection(2);
               // Orders are picked by INHOSID only, across every CURRENTINHOSMARK.
               qpc.Add(":INHOSID", InHosID);
               qpc.Add("@ISAPPLICATION", IsApplication);
               // Unlike GetTempMedOrd, no operator names are joined here. Only the ordering
               // doctor's USERNAME is selected, through the T_USERS join on MEDORDDOCTORID.
               data.ExecuteDataset(strSqlString, qpc, tempMedOrdData, "C_TEMPMEDORD");
               return tempMedOrdData;
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
       }
       /// <summary>
       /// 根据医嘱下达日期查询对应病人是否已被修订过未执行的医嘱
       /// </summary>
       /// <param name="InHosID">病人InHosID</param>
       /// <param name="isAffirm">是否已被修订过</param>
       /// <returns>返回病人有效的最新医嘱</returns>
       public DataSet GetNonExecTempMedOrdNotIsAffirm(string InHosID, int isAffirm, int IsApplication)
       {
           try
           {
               string strSqlString = "";
               QueryParameterCollection qpc;
               TempMedOrdData tempMedOrdData = new TempMedOrdData();
               // This has the same shape as GetNonExecTempMedOrd, with an ISAFFIRM filter added.
               // Its catalog subquery joins no medicare class table, so catalog columns are not
               // lost for a missing class. It also takes SPEC and ANTIBACTERIALLEVEL from
               // T_CODEX_DETAIL.
               strSqlString = @" SELECT T_USERS.USERNAME,C_TEMPMEDORD.*,T_CODEX.LEECHDOMCLASS,T_CODEX.LEECHDOMUSE, T_CODEX.UNIT,T_CODEX.INHOSPITALUNIT,T_CODEX.MEDICARETYPE,C_MEDUSAGE.MEDUSAGE,
                                                 C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,
                                                 C_PERFORMFREQ.TIMES,T_OFFICE.OFFICE AS EXECOFFICENAME,T_CODEX.PACK,T_CODEX.CHANGERATIO
                                                 ,T_OFFICE.POSITION,T_CODEX.SPEC , T_CODEX.ANTIBACTERIALLEVEL
                                                 FROM C_TEMPMEDORD 
                                                 LEFT JOIN C_MEDUSAGE ON C_TEMPMEDORD.USAGEID = C_MEDUSAGE.USAGEID
                                                 LEFT JOIN C_PERFORMFREQ ON C_TEMPMEDORD.FREQID = C_PERFORMFREQ.FREQID
                                                 LEFT JOIN T_OFFICE ON C_TEMPMEDORD.EXECOFFICEID  = T_OFFICE.OFFICEID 
                                                 LEFT JOIN T_USERS ON T_USERS.USERID=C_TEMPMEDORD.MEDORDDOCTORID
                                                 LEFT JOIN 
                                                                 (
                                                                   SELECT CURRENCYNAME, LEECHDOMCHEMNAME, 
                                                                   T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,
                                                                   EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, 
                                                                   FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, 
                                                                   LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, 
                                                                   CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,
                                                                   OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , 
                                                                   RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, 
                                                                   BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.ANTIBACTERIALLEVEL,T_CODEX_DETAIL.SPELLNO, 
                                                                   T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO,T_CODEX_DETAIL.SPEC 
                                                                   FROM T_CODEX ,T_CODEX_DETAIL 
                                                                   WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO 
                                                                 ) T_CODEX 
                                                 ON T_CODEX.LEECHDOMNO=C_TEMPMEDORD.ITEMNO
                                                                
                                                 WHERE INHOSID=:INHOSID AND EXECTIMES=0  AND INVALIDMARK=0 AND ISAFFIRM=:ISAFFIRM
                                                   ~@~  
                                                 ORDER BY PARENTNO,CHILDNO ";
               // Other IsApplication values add nothing, leaving unexecuted, valid orders with the
               // given ISAFFIRM and any ISAPPLICATION value.
               string strAddString = "";
               if (IsApplication == 0 )
               {
                    strAddString =" AND (ISAPPLICATION=@ISAPPLICATION OR ISAPPLICATION=1) ";
               }
               else if (IsApplication == -1)
               {
                   strAddString = " AND ISAPPLICATION=@ISAPPLICATION ";
               }
               // With IsApplication -1 and isAffirm 0, the WHERE clause ends with
               // ISAFFIRM=:ISAFFIRM AND ISAPPLICATION=@ISAPPLICATION, just before ORDER BY.
               strSqlString = strSqlString.Replace("~@~", strAddString);
               qpc = new QueryParameterCollection(3);
               qpc.Add(":INHOSID", InHosID);
               qpc.Add(":ISAFFIRM", isAffirm);
               qpc.Add(":ISAPPLICATION", IsApplication);
               // Filled into the C_TEMPMEDORD table of the typed set that is returned.
               data.ExecuteDataset(strSqlString, qpc, tempMedOrdData, "C_TEMPMEDORD");
               return tempMedOrdData;
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
       }

       /// <summary>
       /// 更新病人医嘱发送标志
       /// </summary>
       /// <param name="entityData"></param>
       public int UpdateNotIsAffirmEntity(DataSet entityData)
       {

           // As in the other write methods, a zero-count error raised inside is wrapped again by
           // the catch.
           try
           {
               SqlStruct sql = new SqlStruct();               
               int OperateCount;
                  // Starts at zero so that the sum counts only the rows updated by this call. With
                  // an empty table the loop never runs, and 0 is returned without the check ever
                  // firing.
                  OperateCount = 0;
                   // The SQL and parameters are the same for every row. They are rebuilt on each
                   // pass, and only the ISAFFIRM, AFFIRMTIME and AFFIRMANT columns change.
                   foreach (DataRow dr in entityData.Tables["C_TEMPMEDORD"].Rows)
                   {                      
                       // Only the confirmation columns change. The key columns feed the WHERE
                       // clause, so each row must carry its stored key values.
                       sql.SqlString = "UPDATE C_TEMPMEDORD SET ISAFFIRM=:ISAFFIRM,AFFIRMTIME=:AFFIRMTIME,AFFIRMANT=:AFFIRMANT WHERE PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                       sql.ParamFields = new ParamField[] {
																	new ParamField(":ISAFFIRM","ISAFFIRM"),
																	new ParamField(":AFFIRMTIME","AFFIRMTIME"),
																	new ParamField(":AFFIRMANT","AFFIRMANT"),
																	new ParamField(":PARENTNO","PARENTNO"),
																	new ParamField(":CHILDNO","CHILDNO"),
																	new ParamField(":INHOSID","INHOSID"),
																	new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK")
																  };
                           // OperateCount is a running total. The check below only trips while
                           // nothing has been updated yet: a zero on the first row throws, but a
                           // zero on a later row does not.
                           OperateCount = OperateCount + data.ExecuteNonQuery(dr, sql);

                           // Example: three rows that affect 1, 0 and 1 rows give running totals
                           // of 1, 1 and 2, so nothing throws and 2 is returned. Rows that affect
                           // 0 and then 1 throw at the first row, and the second never runs.
                           if (OperateCount == 0)
                           {
                               throw new LogonException("更新失败！");
                           }
                   }
                   // This is the total number of rows updated across all rows passed in.
                   return OperateCount;
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
       }

       /// <summary>
       /// 根据诊疗科室查询病人有效的最新医嘱
       /// </summary>
       /// <param name="officeid"></param>
       /// <returns></returns>		
       public DataSet GetNonExecTPatient(string officeid, int isAffirm)
       {
            // This method opens its own connection rather than using the injected one, and the
            // finally block closes it even when the query fails.
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            // Open is called before the try, so a failure to open escapes without being wrapped,
            // and the finally block does not run for it.
            access.Open();
           try
           {
               string strSqlString = "";
               QueryParameterCollection qpc;

               // A plain DataSet receives the five selected columns.
               DataSet tempMedOrdData = new DataSet();

               // The orders are matched to the ward through H_INHOS_RECORD. Only orders that have
               // not been executed and that have the given ISAFFIRM value are returned.
               strSqlString = @" SELECT C_TEMPMEDORD.ISAPPLICATION,C_TEMPMEDORD.INVALIDMARK,C_TEMPMEDORD.INHOSID,C_TEMPMEDORD.EXECTIMES,H_INHOS_RECORD.INHOSOFFICEID 
                                                 FROM C_TEMPMEDORD,H_INHOS_RECORD 
                                                 WHERE C_TEMPMEDORD.INHOSID = H_INHOS_RECORD.INHOSID 
                                                 AND H_INHOS_RECORD.INHOSOFFICEID =:OFFICEID AND C_TEMPMEDORD.EXECTIMES=0 AND ISAFFIRM=:ISAFFIRM ";

               // The stay table is joined on INHOSID alone, so an order appears once for each
               // H_INHOS_RECORD row of its INHOSID in that ward. INVALIDMARK and ISAPPLICATION are
               // returned rather than filtered, which leaves that choice to the caller.
               qpc = new QueryParameterCollection(2);
               qpc.Add(":OFFICEID", officeid);
               qpc.Add(":ISAFFIRM", isAffirm);
               // Runs on the private connection, not the injected one.
               access.ExecuteDataset(strSqlString, qpc, tempMedOrdData);
               return tempMedOrdData;
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
           finally
           {
               // Closes the private connection after success and after a wrapped failure alike.
               access.Close();
           }
       }

       /// <summary>
       /// 诊疗计划单中点击回车时，修改执行情况
       /// </summary>
       /// <param name="InHosID"></param>
       /// <param name="ParentNo"></param>
       /// <param name="ChildNo"></param>
       /// <param name="ExecDate"></param>
       public void UpdateExecTimes(string InHosID, int ParentNo, int ChildNo, DateTime ExecDate, string MEDORDNURSEID)
       {
           try
           {
               QueryParameterCollection qpc;
               string strSqlString = "";

               // The EXECTIMES = 0 guard lets an order be executed only once. It moves the count
               // from 0 to 1 and stamps the date and the nurse. A second call matches no row and
               // throws.
               strSqlString = "UPDATE C_TEMPMEDORD SET EXECTIMES = EXECTIMES+1,LSTEXECDATE =:LSTEXECDATE,MEDORDNURSEID =:MEDORDNURSEID WHERE INHOSID=:INHOSID AND PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO AND EXECTIMES=0";
               qpc = new QueryParameterCollection();
               // ExecDate is stored as given in LSTEXECDATE, and MEDORDNURSEID overwrites whatever
               // nurse the order held.
               qpc.Add(":LSTEXECDATE", ExecDate);
               qpc.Add(":MEDORDNURSEID", MEDORDNURSEID);
               // CURRENTINHOSMARK is not in the WHERE clause. Rows of every stay with this
               // INHOSID, PARENTNO and CHILDNO that still have EXECTIMES 0 are all moved to 1
               // together.
               qpc.Add(":INHOSID", InHosID);
               qpc.Add(":PARENTNO", ParentNo);
               qpc.Add(":CHILDNO", ChildNo);

               // ResCount is the number of rows the UPDATE reported changed.
               int ResCount = data.ExecuteNonQuery(strSqlString, qpc);
               // Zero covers both an order that does not exist and one already executed. The
               // message names INHOSID, ParentNo and ChildNo in either case.
               if (ResCount == 0)
                   throw new LogonException("没有找到住院号是[" + InHosID + "],主医嘱号是[" + ParentNo.ToString() + "],子医嘱号是[" + ChildNo.ToString() + "]的病人医嘱信息,该医嘱不存在或已经执行过了");
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
       }       

       /// <summary>
       /// 将病人医嘱执行次数减一
       /// </summary>
       /// <param name="InHosID"></param>
       /// <param name="ParentNo"></param>
       /// <param name="ChildNo"></param>
       public void MinusExecTimes(string InHosID, int ParentNo, int ChildNo)
       {
           try
           {
               QueryParameterCollection qpc;
               string strSqlString = "";

               // This update is not limited by the current count and not by CURRENTINHOSMARK.
               // Every row that matches the three given keys is decremented.
               strSqlString = "UPDATE C_TEMPMEDORD SET EXECTIMES = EXECTIMES-1 WHERE INHOSID=:INHOSID AND PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO";
               qpc = new QueryParameterCollection();
               qpc.Add(":INHOSID", InHosID);
               qpc.Add(":PARENTNO", ParentNo);
               qpc.Add(":CHILDNO", ChildNo);

               // Example: EXECTIMES 1 becomes 0, after which UpdateExecTimes can execute the order
               // again. EXECTIMES 0 becomes -1, and UpdateExecTimes's EXECTIMES=0 guard then never
               // matches that row.
               int ResCount = data.ExecuteNonQuery(strSqlString, qpc);
               // Zero means no row has these three keys, and the message names them.
               if (ResCount == 0)
                   throw new LogonException("没有找到住院号是[" + InHosID + "],主医嘱号是[" + ParentNo.ToString() + "],子医嘱号是[" + ChildNo.ToString() + "]的病人医嘱信息");
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
       }


       /// <summary>
       /// 查询在院病人当前主医嘱号码
       /// </summary>
       /// <param name="InHosID"></param>
       /// <returns></returns>
       public int FindTempMedOrdParentNo(string InHosID, string CurrentInHosMark)
       {
           try
           {
               string strSqlString;
               DataSet ds = new DataSet();
               // COALESCE makes a patient with no orders yield 0 instead of null. For example,
               // orders with PARENTNO 1 to 5 give 5, and no orders give 0.
               strSqlString = "SELECT COALESCE(MAX(PARENTNO),0) AS PARENTNO FROM C_TEMPMEDORD WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
               QueryParameterCollection qpc = new QueryParameterCollection(2);
               qpc.Add(":INHOSID", InHosID);
               // CurrentInHosMark arrives as text and is converted here. Text that is not a whole
               // number throws FormatException, which the catch wraps.
               qpc.Add(":CURRENTINHOSMARK", Convert.ToInt32(CurrentInHosMark));
               // Scoped to one stay by CURRENTINHOSMARK, unlike the many INHOSID-only queries in
               // this class.
               data.ExecuteDataset(strSqlString, qpc, ds);
               // The aggregate query always returns exactly one row, so row 0 is always there.
               return Convert.ToInt32(ds.Tables[0].Rows[0]["PARENTNO"]);
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
       }


       /// <summary>
       /// 根据病人住院号查询所有医嘱
       /// </summary>
       /// <param name="InHosID"></param>
       /// <returns></returns>
       public DataSet FindAllByInHosID(string InHosID)
       {
           try
           {

               string strSqlString = "";
               QueryParameterCollection qpc = new QueryParameterCollection(1);
               DataSet dataset = new DataSet();
               dataset.Clear();

               // The outer join keeps orders whose ITEMNO has no drug detail, and TRADENAME is
               // null for those.
               strSqlString = "SELECT TT.*,TC.TRADENAME FROM C_TEMPMEDORD TT LEFT OUTER JOIN T_CODEX_DETAIL TC ON TT.ITEMNO=TC.LEECHDOMDETAILNO WHERE INHOSID=:INHOSID";
               // No CURRENTINHOSMARK or INVALIDMARK filter is applied, so every order of every
               // stay for this INHOSID is returned. With no ORDER BY, the row order is whatever
               // the database yields.
               qpc.Add(":INHOSID", InHosID);
               // Filled into a plain DataSet. TRADENAME is the only column added to the order's
               // own columns.
               data.ExecuteDataset(strSqlString, qpc, dataset);

               return dataset;
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
       }

       /// <summary>
       /// 查询所有静滴单据
       /// </summary>
       /// <param name="strOfficeID"></param>
       /// <param name="strType"></param>
       /// <param name="strStartTime"></param>
       /// <param name="strEndTime"></param>
       /// <returns></returns>
       public DataSet FindAllVeinDroppingBillWithOffice(string strOfficeID, string strType, string strStartTime, string strEndTime)
       {
           try
           {
               // Parameters are added inside each branch, so the collection matches whichever
               // query text is chosen. For any other strType neither branch runs and no parameters
               // are added.
               QueryParameterCollection qpc = new QueryParameterCollection();
               string strSql = "";

               // The three execution types share one query over the execution records. "格式3"
               // instead lists the orders themselves by their occurrence date.
               if (strType == "静滴" || strType == "口服" || strType == "注射")
               {
                   // The first branch takes charged executions (ISCHARGE = 1) billed to the given
                   // office, with the office names filled in. The second takes ISCHARGE = -1
                   // executions for patients in that ward, with blank office names. The time
                   // window excludes its start and includes its end.
                   strSql = @" SELECT UNITPRICE,INHOSID,CURRENTINHOSMARK,OCCURDATE,PARENTNO,CHILDNO,DOSE,DOSEUNIT
                                ,MEDORD,DIAGNOSEID,EXECTYPE,EXECDATE, 
                                 MEDUSAGE,PERFORMFREQ,TIMES,ITEMNO, MEDORDTYPE,TOTALAMOUNT,AMOUNT 
                                , EXECOFFICEID, PATIENTNAME,SEX,OFFICE,INHOSOFFICE, 
                                 TRADENAME,SPECS, 
                                 OFFICEBEDID,AGE,AGEUNIT 
                                FROM( 
                                    SELECT  A.UNITPRICE,A.INHOSID,A.CURRENTINHOSMARK,B.OCCURDATE,B.PARENTNO,B.CHILDNO,B.AMOUNT,B.DOSE,B.DOSEUNIT
                                    ,B.MEDORD,A.DIAGNOSEID,A.EXECTYPE,A.EXECDATE, 
                                    E.MEDUSAGE,F.PERFORMFREQ,F.TIMES,B.ITEMNO, B.MEDORDTYPE,B.TOTALAMOUNT 
                                    , B.EXECOFFICEID, D.PATIENTNAME,D.SEX,C.OFFICE,C2.OFFICE AS INHOSOFFICE, 
                                    TD.TRADENAME,TD.SPECS, 
                                    H.OFFICEBEDID,H.AGE,H.AGEUNIT 
                                    FROM C_TEMPMEDORDEXEC A,C_TEMPMEDORD B,T_OFFICE C,T_OFFICE C2,T_PATIENT_INFO D 
                                    ,C_MEDUSAGE E,C_PERFORMFREQ F,T_CODEX_DETAIL TD 
                                    ,H_INHOS_RECORD H 
                                WHERE A.ISCHARGE=1 AND A.INHOSID=B.INHOSID AND A.EXECOFFICEID=C.OFFICEID 
                                    AND B.ISAPPLICATION<>-1 
                                    AND A.DIAGNOSEID=D.DIAGNOSEID AND E.USAGEID=B.USAGEID AND F.FREQID=B.FREQID 
                                    AND A.BILLOFOFFICEID=:OFFICEID 
                                    AND C2.OFFICEID=A.BILLOFOFFICEID 
                                    AND A.EXECTYPE=:EXECTYPE AND (A.EXECDATE > :STARTTIME AND A.EXECDATE <= :ENDTIME) 
                                    AND A.CHILDNO=B.CHILDNO AND A.PARENTNO=B.PARENTNO 
                                    AND B.ITEMNO = TD.LEECHDOMDETAILNO 
                                    AND B.INHOSID = H.INHOSID AND B.CURRENTINHOSMARK = H.CURRENTINHOSMARK 

                                UNION ALL 

                                    SELECT  A.UNITPRICE,A.INHOSID,A.CURRENTINHOSMARK,B.OCCURDATE,B.PARENTNO,B.CHILDNO,B.AMOUNT,B.DOSE,B.DOSEUNIT
                                    ,B.MEDORD,A.DIAGNOSEID,A.EXECTYPE,A.EXECDATE, 
                                    E.MEDUSAGE,F.PERFORMFREQ,F.TIMES,B.ITEMNO, B.MEDORDTYPE,B.TOTALAMOUNT 
                                    , B.EXECOFFICEID, D.PATIENTNAME,D.SEX,'' AS OFFICE,'' AS INHOSOFFICE, 
                                    TD.TRADENAME,TD.SPECS, 
                                    H.OFFICEBEDID,H.AGE,H.AGEUNIT 
                                FROM C_TEMPMEDORDEXEC A,C_TEMPMEDORD B,T_PATIENT_INFO D 
                                    ,C_MEDUSAGE E,C_PERFORMFREQ F,T_CODEX_DETAIL TD 
                                    ,H_INHOS_RECORD H 
                                WHERE A.INHOSID=B.INHOSID 
                                    AND A.ISCHARGE=-1 
                                    AND H.INHOSOFFICEID=:OFFICEID 
                                    AND A.DIAGNOSEID=D.DIAGNOSEID AND E.USAGEID=B.USAGEID AND F.FREQID=B.FREQID 
                                    AND A.EXECTYPE=:EXECTYPE AND (A.EXECDATE > :STARTTIME AND A.EXECDATE <= :ENDTIME) 
                                    AND A.CHILDNO=B.CHILDNO AND A.PARENTNO=B.PARENTNO 
                                    AND B.ITEMNO = TD.LEECHDOMDETAILNO 
                                    AND B.ISAPPLICATION<>-1 
                                    AND B.INHOSID = H.INHOSID AND B.CURRENTINHOSMARK = H.CURRENTINHOSMARK 

                            )T 
                               ORDER BY OFFICEBEDID,INHOSID,PARENTNO ";
                   // All joins in both halves are inner. An execution whose order has no matching
                   // usage, frequency, catalog detail, patient or stay row does not appear. UNION
                   // ALL keeps rows that both halves return, and the outer ORDER BY sorts by bed,
                   // then INHOSID, then PARENTNO.
                   qpc.Add(":OFFICEID", strOfficeID);
                   // strType is also bound as EXECTYPE, so only execution records whose EXECTYPE
                   // equals that same text are listed.
                   qpc.Add(":EXECTYPE", strType);
                   // The text is converted with Convert.ToDateTime under the current culture. Text
                   // that cannot be parsed throws a FormatException, which is wrapped below.
                   qpc.Add(":STARTTIME", Convert.ToDateTime(strStartTime));
                   // Example of the window: with both times set to whole hours, an execution
                   // stamped exactly at the start hour is left out and one stamped exactly at the
                   // end hour is kept. Two windows that share a boundary therefore never count the
                   // same execution twice.
                   qpc.Add(":ENDTIME", Convert.ToDateTime(strEndTime));
               }
               else if (strType == "格式3")
               {
                   // Only orders whose usage type is '静滴' are listed here. The window applies to
                   // OCCURDATE, not to an execution date.
                   strSql = @" SELECT B.INHOSID,B.CURRENTINHOSMARK,B.PARENTNO,B.CHILDNO,B.DOSE,B.DOSEUNIT
                                ,B.MEDORD,E.MEDUSAGE,F.PERFORMFREQ,F.TIMES,B.ITEMNO, B.MEDORDTYPE,B.TOTALAMOUNT 
                                , B.EXECOFFICEID,D.PATIENTNAME,D.SEX,TD.TRADENAME,'' AS SPECS,
                                 H.OFFICEBEDID,H.AGE,H.AGEUNIT
                                 FROM C_TEMPMEDORD B,C_MEDUSAGE E,C_PERFORMFREQ F,T_CODEX_DETAIL TD,T_PATIENT_INFO D 
                                 ,H_INHOS_RECORD H
                                WHERE  E.USAGEID=B.USAGEID AND F.FREQID=B.FREQID 
                                    AND H.INHOSOFFICEID=:OFFICEID
                                    AND E.TYPE='静滴'
                                    AND B.DIAGNOSEID=D.DIAGNOSEID
                                    AND (B.OCCURDATE > :STARTTIME AND B.OCCURDATE <= :ENDTIME)
                                    AND B.ITEMNO = TD.LEECHDOMDETAILNO  
                                    AND B.ISAPPLICATION<>-1 
                                    AND B.INHOSID = H.INHOSID AND B.CURRENTINHOSMARK = H.CURRENTINHOSMARK 
                                ORDER BY B.INHOSID,H.OFFICEBEDID,B.PARENTNO,B.CHILDNO ";
                   // Here OFFICEID selects the ward through H_INHOS_RECORD.INHOSOFFICEID. There is
                   // no execution table and no EXECTYPE binding.
                   qpc.Add(":OFFICEID", strOfficeID);
                   qpc.Add(":STARTTIME", Convert.ToDateTime(strStartTime));
                   // The same exclusive start and inclusive end apply here, on OCCURDATE.
                   qpc.Add(":ENDTIME", Convert.ToDateTime(strEndTime));
               }


               // The typed set is named in full. Its VEINDROPPINGBILL table receives the rows of
               // either query.
               EntityData.His.Doctor.VeinDroppingBillData dataset = new EntityData.His.Doctor.VeinDroppingBillData();
               // Both query shapes fill the same VEINDROPPINGBILL table. Columns that a shape does
               // not select are left empty.
               data.ExecuteDataset(strSql, qpc, dataset, "VEINDROPPINGBILL");

               return dataset;
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }

       }

       /// <summary>
       /// 根据住院号查询所有静滴单据
       /// </summary>
       /// <param name="strInhosID"></param>
       /// <param name="strType"></param>
       /// <param name="strStartTime"></param>
       /// <param name="strEndTime"></param>
       /// <returns></returns>
       public DataSet FindAllVeinDroppingBillWithInHosID(string strInhosID, string strType, string strStartTime, string strEndTime)
       {
           try
           {
               // As in the office version, parameters are added per branch, and any other strType
               // adds none.
               QueryParameterCollection qpc = new QueryParameterCollection();
               string strSql = "";

               if (strType == "静滴" || strType == "口服" || strType == "注射")
               {
                   // This works like the office version, but it is filtered by patient. In both
                   // branches SPECS is blank, and the stay is matched on INHOSID alone.
                   strSql = @" SELECT UNITPRICE,INHOSID,AGE,AGEUNIT,CURRENTINHOSMARK,OCCURDATE,PARENTNO,CHILDNO,DOSE,DOSEUNIT,MEDORD
                               ,DIAGNOSEID,EXECTYPE,EXECDATE,MEDUSAGE,PERFORMFREQ,TIMES,ITEMNO,MEDORDTYPE
                               ,TOTALAMOUNT,EXECOFFICEID,PATIENTNAME,SEX,OFFICE,INHOSOFFICE
                               ,TRADENAME,SPECS,OFFICEBEDID,AMOUNT
                                FROM (
                                                SELECT A.UNITPRICE,B.AMOUNT,A.INHOSID,A.CURRENTINHOSMARK,H.AGE,H.AGEUNIT,B.OCCURDATE,B.PARENTNO,B.CHILDNO,B.DOSE,B.DOSEUNIT,B.MEDORD
                                                                ,A.DIAGNOSEID,A.EXECTYPE,A.EXECDATE,E.MEDUSAGE,F.PERFORMFREQ,F.TIMES,B.ITEMNO,B.MEDORDTYPE
                                                                ,B.TOTALAMOUNT,B.EXECOFFICEID,D.PATIENTNAME,D.SEX,C.OFFICE,C1.OFFICE AS INHOSOFFICE
                                                                ,TD.TRADENAME,'' AS SPECS,H.OFFICEBEDID
                                                                FROM C_TEMPMEDORDEXEC A,C_TEMPMEDORD B,T_OFFICE C,T_PATIENT_INFO D,C_MEDUSAGE E,C_PERFORMFREQ
                                                                F,T_OFFICE C1,T_CODEX_DETAIL TD,H_INHOS_RECORD H
                                                                WHERE A.INHOSID=B.INHOSID AND A.ISCHARGE=1 AND A.EXECOFFICEID=C.OFFICEID AND A.DIAGNOSEID=D.DIAGNOSEID  
                                                                AND B.ISAPPLICATION<>-1
                                                                AND E.USAGEID=B.USAGEID AND F.FREQID=B.FREQID AND A.INHOSID=:INHOSID AND A.EXECTYPE=:EXECTYPE 
                                                                AND (A.EXECDATE > :STARTTIME AND A.EXECDATE <=:ENDTIME) AND A.CHILDNO=B.CHILDNO AND A.PARENTNO
                                                                =B.PARENTNO AND C1.OFFICEID=A.BILLOFOFFICEID AND B.ITEMNO=TD.LEECHDOMDETAILNO
                                                                AND B.INHOSID = H.INHOSID 
                                                UNION ALL 
                                                                SELECT A.UNITPRICE,B.AMOUNT,A.INHOSID,A.CURRENTINHOSMARK,H.AGE,H.AGEUNIT,B.OCCURDATE,B.PARENTNO,B.CHILDNO,B.DOSE,B.DOSEUNIT,B.MEDORD
                                                                ,A.DIAGNOSEID,A.EXECTYPE,A.EXECDATE,E.MEDUSAGE,F.PERFORMFREQ,F.TIMES,B.ITEMNO,B.MEDORDTYPE
                                                                ,B.TOTALAMOUNT,B.EXECOFFICEID,D.PATIENTNAME,D.SEX,'' AS OFFICE,'' AS INHOSOFFICE
                                                                ,TD.TRADENAME,'' AS SPECS,H.OFFICEBEDID
                                                                FROM C_TEMPMEDORDEXEC A,C_TEMPMEDORD B,T_PATIENT_INFO D,C_MEDUSAGE E,C_PERFORMFREQ F
                                                                ,T_CODEX_DETAIL TD,H_INHOS_RECORD H
                                                                WHERE A.INHOSID=B.INHOSID AND A.ISCHARGE=-1 AND A.DIAGNOSEID=D.DIAGNOSEID   
                                                                AND B.ISAPPLICATION<>-1
                                                                AND E.USAGEID=B.USAGEID AND F.FREQID=B.FREQID AND A.INHOSID=:INHOSID AND A.EXECTYPE=:EXECTYPE 
                                                                AND (A.EXECDATE > :STARTTIME AND A.EXECDATE <=:ENDTIME) AND A.CHILDNO=B.CHILDNO AND A.PARENTNO
                                                                =B.PARENTNO AND B.ITEMNO=TD.LEECHDOMDETAILNO AND B.INHOSID = H.INHOSID 
                                            )T 
                               ORDER BY INHOSID,PARENTNO ";
                   // A.INHOSID is compared with the given value in both halves, so the second half
                   // returns this patient's ISCHARGE = -1 executions regardless of ward.
                   qpc.Add(":INHOSID", strInhosID);
                   qpc.Add(":EXECTYPE", strType);
                   qpc.Add(":STARTTIME", Convert.ToDateTime(strStartTime));
                   // The window has the same exclusive start and inclusive end as the office
                   // version.
                   qpc.Add(":ENDTIME", Convert.ToDateTime(strEndTime));
               }
               else if (strType == "格式3")
               {
                   // The 格式3 form lists this patient's orders whose usage type is '静滴', selected
                   // by OCCURDATE and not joined to execution records.
                   strSql = @" SELECT B.INHOSID,B.CURRENTINHOSMARK,H.AGE,H.AGEUNIT,B.PARENTNO,B.CHILDNO,B.DOSE,B.DOSEUNIT,B.MEDORD
                                ,E.MEDUSAGE,F.PERFORMFREQ,F.TIMES,B.ITEMNO,B.MEDORDTYPE
                                ,B.TOTALAMOUNT,B.EXECOFFICEID,D.PATIENTNAME,D.SEX
                                ,TD.TRADENAME,'' AS SPECS,H.OFFICEBEDID
                                FROM C_TEMPMEDORD B,C_MEDUSAGE E,C_PERFORMFREQ
                                F,T_CODEX_DETAIL TD,H_INHOS_RECORD H,T_PATIENT_INFO D
                                WHERE  E.USAGEID=B.USAGEID AND F.FREQID=B.FREQID AND B.INHOSID=:INHOSID 
                                AND E.TYPE='静滴'  AND B.DIAGNOSEID=D.DIAGNOSEID
                                AND (B.OCCURDATE > :STARTTIME AND B.OCCURDATE <=:ENDTIME) AND B.ITEMNO=TD.LEECHDOMDETAILNO
                                AND B.ISAPPLICATION<>-1
                                AND B.INHOSID = H.INHOSID
                                ORDER BY B.INHOSID,H.OFFICEBEDID,B.PARENTNO,B.CHILDNO";
                   qpc.Add(":INHOSID", strInhosID);
                   qpc.Add(":STARTTIME", Convert.ToDateTime(strStartTime));
                   qpc.Add(":ENDTIME", Convert.ToDateTime(strEndTime));
               }

               // The same typed set and table name as the office version, so callers read both
               // results the same way.
               var dataset = new EntityData.His.Doctor.VeinDroppingBillData();
               data.ExecuteDataset(strSql, qpc, dataset, "VEINDROPPINGBILL");

               return dataset;
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }

       }

       /// <summary>
       /// 根据inHosID,currentinhosMark,parentNo查询
       /// </summary>
       /// <param name="inHosID"></param>
       /// <returns></returns>
       public DataSet FindByIDMarkParentNo(string inhosID, int currentinhosMark, int parentNo)
       {
           try
           {
               // CHILDNO = 1 returns only the first child of the given parent order.
               string sql = @"select *   from C_TEMPMEDORD  where  INHOSID=@INHOSID and CURRENTINHOSMARK=@CURRENTINHOSMARK and PARENTNO=@PARENTNO and  CHILDNO=1";

               // A plain DataSet that receives all columns of the matched row.
               DataSet ds = new DataSet();
               QueryParameterCollection qpc = new QueryParameterCollection(3);
               qpc.Add(":INHOSID", inhosID);
               qpc.Add(":CURRENTINHOSMARK", currentinhosMark);
               qpc.Add(":PARENTNO", parentNo);
               data.ExecuteDataset(sql, qpc, ds);
               // No match, for example a PARENTNO with no child numbered 1, returns the set with
               // an empty result table rather than throwing.
               return ds;
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
       }

        /// <summary>
        /// 取得医嘱类型
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="ParentNo"></param>
        /// <param name="ChildNo"></param>
        /// <returns></returns>
        public string GetMedordtype(string InHosID, int CurrentInHosMark, int ParentNo, int ChildNo)
        {

            try
            {
                string strSqlString;
                DataSet ds = new DataSet();
                strSqlString = "SELECT Medordtype FROM C_TEMPMEDORD WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND PARENTNO=:PARENTNO " +
                    " AND CHILDNO=:CHILDNO";
                QueryParameterCollection qpc = new QueryParameterCollection(4);
                qpc.Add(":INHOSID", InHosID);
                qpc.Add(":CURRENTINHOSMARK", CurrentInHosMark);
                qpc.Add(":PARENTNO", ParentNo);
                qpc.Add(":CHILDNO", ChildNo);
                // When no row matches, ExecuteScalar returns null and ToString throws. The catch
                // below then reports it with the prefixed message.
                return data.ExecuteScalar(strSqlString, qpc).ToString();
            }
            catch (Exception ex)
            {
                // The prefix is joined straight onto the original message with no separator. Every
                // failure in the try gets this prefix, not only a missing row.
                throw new LogonException("短医嘱类型为空" + ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询科室中操作员的手术申请
        /// </summary>
        /// <param name="OfficeId">科室ID</param>
        /// <param name="OperatorID">操作员ID</param>
        public DataSet FindOperationApplication(string OfficeId, string OperatorID)
        {
            try
            {              
                // In the first query, ISAPPLICATION = 1 sits in the ON clause of the application
                // join and not in WHERE. Trace: a confirmed surgery order with ISAPPLICATION 0
                // keeps its row with null application columns. It passes the null checks on
                // EXAMSTATE, ISINVALID and STATE, and it shows the ELSE label of the CASE.
                string strSql = string.Empty;
                // The second query starts from the application table and matches PROPOSERID, not
                // the order's OPERATORID, so it lists applications by who proposed them.
                string strSql1 = string.Empty;
                // One DataSet receives both results as two tables.
                DataSet dataset = new DataSet();
                // The config value must be "1" or "2" after trimming. Both values run the same
                // queries, and any other value throws before anything is queried.
                if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["手术申请申请单格式"].DefaultValue.Trim() == "1" || Sylatro.Framework.Common.SystemInfo.SystemConfigs["手术申请申请单格式"].DefaultValue.Trim() == "2")
                {
                    // This lists surgery orders that have been confirmed and are not invalidated,
                    // and whose application is unexamined or missing, for the ward and the
                    // ordering operator.
                    strSql = @" SELECT OO.PLANOPERATIONTIME,OO.OPERATIONEDTIME,OO.OPERATIONNO,OO.EXAMTIME,OO.EXAMIDEA,OO.EXAMSTATE,TOO.OPERATORNAME,CASE WHEN EXAMSTATE=0 THEN '未审核' WHEN EXAMSTATE=1 THEN '已审核' WHEN EXAMSTATE=2 THEN '已安排' ELSE '未申请' END AS ESTATUS,CT.*,U.USERNAME,TP.DIAGNOSEID,TP.PATIENTNAME,TP.AGE,TP.AGEUNIT,TP.SEX,H.OFFICEBEDID,CT.INHOSID,CT.PARENTNO,CT.CHILDNO, 
                                 CT.CURRENTINHOSMARK,H.TOTALCONSUMEMONEY,H.BALANCEMONEY,H.CHARGEDOCTORID,T.OFFICE,T.OFFICEID,CN.NARCOSIS,CO.OPERATIONS,CO.OPERATIONDISTINCTION,TF.OFFICE 
                                 FROM C_TEMPMEDORD CT 
                                 LEFT JOIN  H_INHOS_RECORD H ON H.INHOSID=CT.INHOSID AND H.CURRENTINHOSMARK=CT.CURRENTINHOSMARK 
                                 LEFT JOIN T_USERS U ON H.CHARGEDOCTORID=U.USERID 
                                 LEFT JOIN T_PATIENT_INFO TP ON TP.DIAGNOSEID=H.DIAGNOSEID 
                                 LEFT JOIN T_OFFICE T ON T.OFFICEID=H.INHOSOFFICEID 
                                 LEFT JOIN C_NARCOSISCODE CN ON CN.NARID=CT.NARID 
                                 LEFT JOIN C_OPSCODE CO ON CO.OPSID=CT.OPERATIONID 
                                 LEFT JOIN O_OPERATIONAPPLICATION OO ON CT.INHOSID=OO.INHOSID AND CT.CURRENTINHOSMARK=OO.CURRENTINHOSMARK AND CT.PARENTNO=OO.PARENTNO AND CT.CHILDNO=OO.CHILDNO AND ISAPPLICATION =1 AND OO.EXAMSTATE <>-1 
                                 LEFT JOIN T_OPERATOR TOO ON TOO.OPERATORID=OO.EXAMERID 
                                 LEFT JOIN T_OFFICE TF ON OO.OPERATIONOFFICE = TF.OFFICEID  
                                 WHERE CT.MEDORDTYPE ='手术医嘱' AND CT.ISAFFIRM<>0 AND CT.INVALIDMARK <> 1 AND  T.OFFICEID=@OFFICEID AND CT.OPERATORID=@OPERATORID AND (OO.EXAMSTATE=0 OR OO.EXAMSTATE is null) AND (OO.ISINVALID<>-1 or OO.ISINVALID is null)  AND (OO.STATE = 0 OR OO.STATE IS NULL) order by OO.EXAMSTATE";

                    // These are applications already examined or scheduled (EXAMSTATE 1 or 2) that
                    // were proposed by the operator in this ward.
                    strSql1 = @" SELECT OO.*,TOO.OPERATORNAME,CASE WHEN EXAMSTATE=0 THEN '未审核' WHEN EXAMSTATE=1 THEN '已审核' WHEN EXAMSTATE=2 THEN '已安排' ELSE '未申请' END AS ESTATUS,
                             U.USERNAME,TP.DIAGNOSEID,TP.PATIENTNAME,TP.AGE,TP.AGEUNIT,TP.SEX,H.OFFICEBEDID,
                             H.TOTALCONSUMEMONEY,H.BALANCEMONEY,T.OFFICE,T.OFFICEID,CN.NARCOSIS,CO.OPERATIONS,CO.OPERATIONDISTINCTION,TF.OFFICE
                             FROM O_OPERATIONAPPLICATION OO
                             LEFT JOIN  H_INHOS_RECORD H ON H.INHOSID=OO.INHOSID AND H.CURRENTINHOSMARK=OO.CURRENTINHOSMARK
                             LEFT JOIN T_USERS U ON H.CHARGEDOCTORID=U.USERID
                             LEFT JOIN T_PATIENT_INFO TP ON TP.DIAGNOSEID=H.DIAGNOSEID
                             LEFT JOIN T_OFFICE T ON T.OFFICEID=H.INHOSOFFICEID
                             LEFT JOIN C_NARCOSISCODE CN ON CN.NARID=OO.NARCOSISTYPEID
                             LEFT JOIN C_OPSCODE CO ON CO.OPSID=OO.FIRSTOPERATIONID
                             LEFT JOIN T_OPERATOR TOO ON TOO.OPERATORID=OO.PROPOSERID
                             LEFT JOIN T_OFFICE TF ON OO.OPERATIONOFFICE = TF.OFFICEID 
                             WHERE T.OFFICEID=@OFFICEID AND OO.PROPOSERID=@OPERATORID 
                             AND (OO.EXAMSTATE=1 OR  OO.EXAMSTATE=2) AND (OO.STATE = 0 OR OO.STATE IS NULL)
                             AND OO.EXAMSTATE <>-1 AND (OO.ISINVALID<>-1 or OO.ISINVALID is null) ORDER BY OO.EXAMSTATE ";
                }
                else
                {
                    // This LogonException is raised inside the try, so the catch below wraps it in
                    // another LogonException with the same message.
                    throw new Sylatro.ExceptionManagement.LogonException("请正确配置[手术申请申请单格式]的默认值！");
                }

                // Both queries name @OFFICEID and @OPERATORID, so one collection serves both
                // calls.
                QueryParameterCollection qpc = new QueryParameterCollection(2);
                qpc.Add("@OFFICEID", OfficeId);
                qpc.Add("@OPERATORID", OperatorID);
                // Both queries reuse the same parameters and fill one DataSet. Pending requests go
                // to APP and examined ones go to ADI.
                data.ExecuteDataset(strSql, qpc, dataset, "APP");

                // Runs after APP is filled. If it fails, the catch throws, and the DataSet holding
                // APP is not returned.
                data.ExecuteDataset(strSql1, qpc, dataset, "ADI");
                return dataset;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }



        /// <summary>
        /// 修改手术医嘱的状态为1,表示通过了审核
        /// 通过的状态分为(ISAPPLICATION):
        ///                                             0为已安排/审核抄送
        ///                                             1为已审核
        ///                                             2为作废
        ///                                             -1为 未申请
        /// </summary>
        /// <param name="INHOSID"></param>
        /// <param name="CURRENTINHOSMARK"></param>
        /// <param name="PARENTNO"></param>
        /// <param name="CHILDNO"></param>
        /// <returns>成功执行后的影响行数</returns>
        public int UpdateAppStatus(string INHOSID, int CURRENTINHOSMARK, int PARENTNO, int CHILDNO)
        {
            // Uses its own connection from DataAccessFactory, not the injected one.
            IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                // Opened inside the try, so the finally block calls Close even when Open fails.
                access.Open();
                string strSql = "";
                // The four key columns identify one order. ISAPPLICATION is set to 1 whatever
                // value it held.
                strSql = "update C_TEMPMEDORD set ISAPPLICATION = 1 where INHOSID =@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND PARENTNO=@PARENTNO AND CHILDNO=@CHILDNO";
                QueryParameterCollection qpc = new QueryParameterCollection(4);
                qpc.Add("@INHOSID", INHOSID);
                qpc.Add("@CURRENTINHOSMARK", CURRENTINHOSMARK);
                qpc.Add("@PARENTNO", PARENTNO);
                qpc.Add("@CHILDNO", CHILDNO);
                // The count is returned as is. Zero means no row matched, and unlike most writes
                // here that does not raise an exception.
                int result = access.ExecuteNonQuery(strSql, qpc);
                return result;
            }
            catch (Exception ex)
            {
                // The exception is rethrown as the same object and is not wrapped in
                // LogonException as in the other methods.
                throw ex;
            }
            finally
            {
                // Runs after either the return or the throw and closes the private connection.
                access.Close();
            }
        }

        /// <summary>
        /// 取得医嘱是已校对未执行的
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public int GetTempMedOrdNotExecAndAffirm(string InHosID)
        {
            try
            {
                string strSqlString = "";
                // This counts orders that have been confirmed (ISAFFIRM = 1) but not yet executed.
                strSqlString = "SELECT COUNT(*) FROM C_TEMPMEDORD WHERE INHOSID=:INHOSID AND EXECTIMES=0 " +
                               " AND ISAFFIRM=1 ";
                QueryParameterCollection qpc = new QueryParameterCollection(1);
                qpc.Add(":INHOSID", InHosID);
                // COUNT(*) always yields one row, so the scalar is always present. Example: a
                // patient with orders whose (EXECTIMES, ISAFFIRM) are (0,1), (0,0) and (1,1)
                // counts 1. INVALIDMARK and CURRENTINHOSMARK are not checked.
                return Convert.ToInt32(data.ExecuteScalar(strSqlString, qpc));
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据医嘱类型取得对应的医嘱费用
        /// </summary>
        /// <param name="type">医嘱类型</param>
        /// <returns></returns>
        public DataSet GetUnChargeMedord(string inHosID, int currentInHosMark, string type)
        {
            try
            {
                DataSet dataSet = new DataSet();
                string strSqlString = string.Empty;
                // "长期" reads the long-term order tables and "临时" reads this table. Both return
                // uncharged executions (ISCHARGE = 0) of orders that are not invalidated.
                if (type == "长期")
                {
                    // The long-term form returns DAYAMOUNT where the temporary form returns
                    // AMOUNT, so the result's columns depend on type. DISTINCT collapses several
                    // uncharged executions of one order into a single row.
                    strSqlString = @" SELECT DISTINCT CM.PARENTNO,CM.CHILDNO,CM.MEDORDTYPE,CM.MEDORD,O.OFFICE, 
                                                     CM.DOSE,CM.DAYAMOUNT,CM.UNITPRICE,CM.PAYSUM 
                                                    FROM C_LONGTERMMEDORD CM,C_LTMEDORDEXEC CE,T_OFFICE O 
                                                    WHERE CM.INHOSID = CE.INHOSID AND CM.CURRENTINHOSMARK = CE.CURRENTINHOSMARK 
                                                     AND CM.PARENTNO = CE.PARENTNO AND CM.CHILDNO = CE.CHILDNO 
                                                     AND CE.EXECOFFICEID = O.OFFICEID AND CE.ISCHARGE = 0 AND CM.INVALIDMARK = 0 
                                                     AND CM.INHOSID = @INHOSID AND CM.CURRENTINHOSMARK = @CURRENTINHOSMARK ";
                }
                else if (type == "临时")
                {
                    // Here the office comes from the order's EXECOFFICEID, while the long-term
                    // form takes it from the execution row's EXECOFFICEID.
                    strSqlString = @" SELECT DISTINCT CT.PARENTNO,CT.CHILDNO,CT.MEDORDTYPE,CT.MEDORD,O.OFFICE, 
                                                     CT.DOSE,CT.AMOUNT,CT.UNITPRICE,CT.PAYSUM 
                                                    FROM C_TEMPMEDORD CT,C_TEMPMEDORDEXEC CE,T_OFFICE O 
                                                    WHERE CT.INHOSID = CE.INHOSID AND CT.CURRENTINHOSMARK = CE.CURRENTINHOSMARK 
                                                     AND CT.PARENTNO = CE.PARENTNO AND CT.CHILDNO = CE.CHILDNO 
                                                     AND CT.EXECOFFICEID = O.OFFICEID AND CE.ISCHARGE = 0 AND CT.INVALIDMARK = 0 
                                                     AND CT.INHOSID = @INHOSID AND CT.CURRENTINHOSMARK = @CURRENTINHOSMARK ";
                }
                // Both forms name @INHOSID and @CURRENTINHOSMARK, so the same two parameters serve
                // either one.
                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Add("@INHOSID", inHosID);
                qpc.Add("@CURRENTINHOSMARK", currentInHosMark);
                return data.ExecuteDataset(strSqlString, qpc, dataSet);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询科室所有住院病人的情况，包括病人单位，姓名，住院号，最早开始医嘱时间，最迟结束医嘱时间
        /// </summary>
        /// <param name="chargeDoctorID">科室直管医生</param>
        /// <param name="officeID">科室ID</param>
        /// <param name="isAllOffice">是否保管医生查询</param>
        /// <returns></returns>
        public DataSet GetInHosPatientInfoByIsAllOffice(string chargeDoctorID, string officeID, bool isAllOffice)
        {
            try
            {
                DataSet dataset = new DataSet();
                string strSql = string.Empty;
                QueryParameterCollection qpc = new QueryParameterCollection();
                // With isAllOffice the whole ward is selected by INHOSOFFICEID. Otherwise only the
                // patients of the given charge doctor are selected. The long-term half requires
                // the orders to be confirmed in both cases, but its stop-doctor and stop-nurse
                // conditions are opposite in the two branches.
                if (isAllOffice)
                {
                    // Only rows with MEDORDTYPE '医嘱术语' are taken from both order tables. The
                    // temporary half has no ISAFFIRM condition, and UNION ALL keeps duplicates. In
                    // this branch the long-term half keeps rows whose STOPDOCTORID and STOPNURSEID
                    // are both non-null.
                    strSql = @" SELECT C.MEDORD,C.AFFIRMTIME,H.INHOSID,H.CURRENTINHOSMARK,H.INHOSTIMES FROM C_TEMPMEDORD 
                                                 C,H_INHOS_RECORD 
                                                 H 
                                                 WHERE C.INHOSID = H.INHOSID AND C.CURRENTINHOSMARK = H.CURRENTINHOSMARK 
                                                 AND MEDORDTYPE = '医嘱术语' AND INHOSOFFICEID = @INHOSOFFICEID 
                                                 UNION ALL 
                                                 SELECT C.MEDORD,C.AFFIRMTIME,H.INHOSID,H.CURRENTINHOSMARK,H.INHOSTIMES FROM C_LONGTERMMEDORD 
                                                 C,H_INHOS_RECORD 
                                                 H 
                                                 WHERE C.INHOSID = H.INHOSID AND C.CURRENTINHOSMARK = H.CURRENTINHOSMARK 
                                                 AND MEDORDTYPE = '医嘱术语' AND ISAFFIRM = 1 AND STOPDOCTORID IS NOT NULL AND STOPNURSEID IS NOT NULL 
                                                 AND INHOSOFFICEID = @INHOSOFFICEID ";
                    // Only the parameter named in this branch's text is bound.
                    qpc.Add("@INHOSOFFICEID", officeID);
                }
                else
                {
                    // Here the long-term half keeps rows whose STOPDOCTORID and STOPNURSEID are
                    // each null or an empty string, the opposite of the ward branch.
                    // CHARGEDOCTORID on the stay record picks the patients.
                    strSql = @" SELECT C.MEDORD,C.AFFIRMTIME,H.INHOSID,H.CURRENTINHOSMARK,H.INHOSTIMES FROM C_TEMPMEDORD 
                                                 C,H_INHOS_RECORD 
                                                 H 
                                                 WHERE C.INHOSID = H.INHOSID AND C.CURRENTINHOSMARK = H.CURRENTINHOSMARK 
                                                 AND MEDORDTYPE = '医嘱术语'  
                                                 AND CHARGEDOCTORID = @CHARGEDOCTORID 
                                                 UNION ALL 
                                                 SELECT C.MEDORD,C.AFFIRMTIME,H.INHOSID,H.CURRENTINHOSMARK,H.INHOSTIMES FROM C_LONGTERMMEDORD 
                                                 C,H_INHOS_RECORD 
                                                 H 
                                                 WHERE C.INHOSID = H.INHOSID AND C.CURRENTINHOSMARK = H.CURRENTINHOSMARK 
                                                 AND MEDORDTYPE = '医嘱术语' AND ISAFFIRM = 1 AND (STOPDOCTORID IS NULL or STOPDOCTORID ='') AND (STOPNURSEID IS NULL OR STOPNURSEID='') 
                                                 AND CHARGEDOCTORID = @CHARGEDOCTORID ";
                    // Only the parameter named in this branch's text is bound.
                    qpc.Add("@CHARGEDOCTORID", chargeDoctorID);
                }

                // Both branches return the same five columns, MEDORD, AFFIRMTIME, INHOSID,
                // CURRENTINHOSMARK and INHOSTIMES, with no ORDER BY.
                return data.ExecuteDataset(strSql, qpc, dataset);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据住院号查询皮试信息
        /// </summary>
        /// <param name="INHOSID"></param>
        /// <returns></returns>
        public DataSet GetSkinTestByInHos(string INHOSID)
        {
            try
            {
                DataSet dataset = new DataSet();
                string strSql = string.Empty;
                QueryParameterCollection qpc = new QueryParameterCollection();
                // All columns of both tables are returned. Only orders confirmed with ISAFFIRM = 1
                // are included.
                strSql = @" SELECT * FROM C_TEMPMEDORD LEFT JOIN C_MEDUSAGE 
                               ON C_TEMPMEDORD.USAGEID = C_MEDUSAGE.USAGEID
                                WHERE C_TEMPMEDORD.ISAFFIRM=1 
                                AND C_TEMPMEDORD.INHOSID=:INHOSID ";
                qpc.Add("@INHOSID", INHOSID);
                // No INVALIDMARK or EXECTIMES filter is applied, so executed and invalidated
                // confirmed orders are returned too, across every stay of the INHOSID. The LEFT
                // JOIN keeps orders whose USAGEID has no usage row.
                return data.ExecuteDataset(strSql, qpc, dataset);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
	}
}
