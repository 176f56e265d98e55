/*
 * Writes and reads rows of the C_OUTHOSTEMPMEDORD table through the IDataAccess object held in
 * data. insertEntity, deleteEntity and updateEntity take a DataSet whose table of that name
 * supplies one parameter set per row. Each write builds a SqlStruct holding the SQL text and an
 * array of ParamField pairs, then passes it with each row to data.ExecuteNonQuery. A row is
 * identified by four columns, PARENTNO, CHILDNO, INHOSID and CURRENTINHOSMARK, which every DELETE,
 * UPDATE and key lookup matches on. A zero affected count counts as failure, and every exception
 * leaving a method is wrapped in a LogonException that carries the inner message.
 */
using System;
using System.Collections;
using System.Data; 
using Sylatro.Data; 
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Doctor
{
	/// <summary>
	/// Implements IEntityDAO; its only state is the data access object, so every method depends on
	/// the one-argument constructor having been used.
	/// </summary>
	public class OutHosTempMedOrdDAO : IEntityDAO
	{
		/// <summary>
		/// Set only by the one-argument constructor and read by every method; the parameterless
		/// constructor leaves it null, and any call then fails with a NullReferenceException that
		/// the method's catch wraps in a LogonException.
		/// </summary>
		private IDataAccess data;

		public OutHosTempMedOrdDAO() {}

		public OutHosTempMedOrdDAO(IDataAccess data)
		{
			this.data = data;
		}

		/// <summary>
		/// Inserts every row of the C_OUTHOSTEMPMEDORD table whatever its RowState, reusing one
		/// SqlStruct for all rows. Example: with three rows where the second returns 0, the first
		/// insert has already been sent, the exception is thrown, and the third row is never sent.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct struStruct=new SqlStruct();

				// The column list and the placeholder list must keep the same order and the same
				// count of 28; adding a column means changing both lists and the ParamField array
				// below.
				struStruct.SqlString="INSERT INTO " 
					+ " C_OUTHOSTEMPMEDORD ("
					+ " STARTTIME, "
					+ " PARENTNO, "
					+ " CHILDNO, "
					+ " ITEMNO, "
					+ " MEDORDTYPE, "
					+ " MEDORD, "
					+ " PERFORMFREQ, "
					+ " MEDUSAGE, "
					+ " DOSE, "
					+ " DOSEUNIT, "
					+ " DOSECOUNT, "
					+ " AMOUNT, "
					+ " TOTALAMOUNT, "
					+ " EXECOFFICEID, "
					+ " UNITPRICE, "
					+ " PAYSUM, "
					+ " IRRRESULT, "
					+ " CHILDREN, "
					+ " OCCURDATE, "
					+ " LSTEXECDATE, "
					+ " EXECTIMES, "
					+ " OUTHOSMED, "
					+ " MEDORDDOCTORID, "
					+ " MEDORDNURSEID, "
					+ " INHOSID, "
					+ " CURRENTINHOSMARK, "
					+ " OPERATORID, "
					+ " DIAGNOSEID)"
					+ "  values "
					+ " ( :STARTTIME, "
					+ " :PARENTNO, "
					+ " :CHILDNO, "
					+ " :ITEMNO, "
					+ " :MEDORDTYPE, "
					+ " :MEDORD, "
					+ " :PERFORMFREQ, "
					+ " :MEDUSAGE, "
					+ " :DOSE, "
					+ " :DOSEUNIT, "
					+ " :DOSECOUNT, "
					+ " :AMOUNT, "
					+ " :TOTALAMOUNT, "
					+ " :EXECOFFICEID, "
					+ " :UNITPRICE, "
					+ " :PAYSUM, "
					+ " :IRRRESULT, "
					+ " :CHILDREN, "
					+ " :OCCURDATE, "
					+ " :LSTEXECDATE, "
					+ " :EXECTIMES, "
					+ " :OUTHOSMED, "
					+ " :MEDORDDOCTORID, "
					+ " :MEDORDNURSEID, "
					+ " :INHOSID, "
					+ " :CURRENTINHOSMARK, "
					+ " :OPERATORID, "
					+ " :DIAGNOSEID) ";

				// Each ParamField pairs a placeholder with a column name of the same spelling; the
				// array length must equal the number of placeholders, and indexes 0 to 27 follow
				// the statement's column order.
				struStruct.ParamFields=new ParamField[28];
				struStruct.ParamFields[0]=new ParamField(":STARTTIME","STARTTIME");
				struStruct.ParamFields[1]=new ParamField(":PARENTNO","PARENTNO");
				struStruct.ParamFields[2]=new ParamField(":CHILDNO","CHILDNO");
				struStruct.ParamFields[3]=new ParamField(":ITEMNO","ITEMNO");
				struStruct.ParamFields[4]=new ParamField(":MEDORDTYPE","MEDORDTYPE");
				struStruct.ParamFields[5]=new ParamField(":MEDORD","MEDORD");
				struStruct.ParamFields[6]=new ParamField(":PERFORMFREQ","PERFORMFREQ");
				struStruct.ParamFields[7]=new ParamField(":MEDUSAGE","MEDUSAGE");
				struStruct.ParamFields[8]=new ParamField(":DOSE","DOSE");
				struStruct.ParamFields[9]=new ParamField(":DOSEUNIT","DOSEUNIT");
				struStruct.ParamFields[10]=new ParamField(":DOSECOUNT","DOSECOUNT");
				struStruct.ParamFields[11]=new ParamField(":AMOUNT","AMOUNT");
				struStruct.ParamFields[12]=new ParamField(":TOTALAMOUNT","TOTALAMOUNT");
				struStruct.ParamFields[13]=new ParamField(":EXECOFFICEID","EXECOFFICEID");
				struStruct.ParamFields[14]=new ParamField(":UNITPRICE","UNITPRICE");
				struStruct.ParamFields[15]=new ParamField(":PAYSUM","PAYSUM");
				struStruct.ParamFields[16]=new ParamField(":IRRRESULT","IRRRESULT");
				struStruct.ParamFields[17]=new ParamField(":CHILDREN","CHILDREN");
				struStruct.ParamFields[18]=new ParamField(":OCCURDATE","OCCURDATE");
				struStruct.ParamFields[19]=new ParamField(":LSTEXECDATE","LSTEXECDATE");
				struStruct.ParamFields[20]=new ParamField(":EXECTIMES","EXECTIMES");
				struStruct.ParamFields[21]=new ParamField(":OUTHOSMED","OUTHOSMED");
				struStruct.ParamFields[22]=new ParamField(":MEDORDDOCTORID","MEDORDDOCTORID");
				struStruct.ParamFields[23]=new ParamField(":MEDORDNURSEID","MEDORDNURSEID");
				struStruct.ParamFields[24]=new ParamField(":INHOSID","INHOSID");
				struStruct.ParamFields[25]=new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK");
				struStruct.ParamFields[26]=new ParamField(":OPERATORID","OPERATORID");
				struStruct.ParamFields[27]=new ParamField(":DIAGNOSEID","DIAGNOSEID");

				int intResult=-1;
				// If the DataSet has no table of this name, Tables returns null and the loop
				// throws a NullReferenceException, which the catch wraps.
				foreach(DataRow dr in entityData.Tables["C_OUTHOSTEMPMEDORD"].Rows)
				{
					intResult=data.ExecuteNonQuery(dr,struStruct);
					// Zero affected rows counts as failure; this LogonException is caught by the
					// catch below and wrapped again, so callers find it as the InnerException.
					if(intResult==0)
					{
						throw new LogonException("插入没有成功");	
					}	
				}
			}
			catch(Exception e)
			{
				// Keeps e.Message as the outer message and e as the inner exception, for database
				// errors and for the zero-count failure alike.
				throw new LogonException(e.Message,e);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct struStruct=new SqlStruct();
				// GetChanges returns a copy holding only changed rows, so state changes made
				// below, such as RejectChanges, affect that copy and leave entityData as it was. A
				// null result means nothing changed, and the method returns without any database
				// call.
				DataSet dsChanges=entityData.GetChanges();
				if(dsChanges==null)
				{
					return;
				}
				// Rows are sent one statement each in table order; a failure stops the loop, and
				// statements for earlier rows have already been passed to data by then.
				foreach(DataRow dr in dsChanges.Tables["C_OUTHOSTEMPMEDORD"].Rows)
				{
					// Only Added, Deleted and Modified have a case; a row in any other state falls
					// through the switch and runs no statement.
					switch(dr.RowState)
					{
						case DataRowState.Added:
						// Same statement and parameter set as insertEntity; they are rebuilt for
						// each added row because the Deleted and Modified cases overwrite
						// SqlString and ParamFields on the shared struct.
						struStruct.SqlString="INSERT INTO " 
							+ " C_OUTHOSTEMPMEDORD ("
							+ " STARTTIME, "
							+ " PARENTNO, "
							+ " CHILDNO, "
							+ " ITEMNO, "
							+ " MEDORDTYPE, "
							+ " MEDORD, "
							+ " PERFORMFREQ, "
							+ " MEDUSAGE, "
							+ " DOSE, "
							+ " DOSEUNIT, "
							+ " DOSECOUNT, "
							+ " AMOUNT, "
							+ " TOTALAMOUNT, "
							+ " EXECOFFICEID, "
							+ " UNITPRICE, "
							+ " PAYSUM, "
							+ " IRRRESULT, "
							+ " CHILDREN, "
							+ " OCCURDATE, "
							+ " LSTEXECDATE, "
							+ " EXECTIMES, "
							+ " OUTHOSMED, "
							+ " MEDORDDOCTORID, "
							+ " MEDORDNURSEID, "
							+ " INHOSID, "
							+ " CURRENTINHOSMARK, "
							+ " OPERATORID, "
							+ " DIAGNOSEID)"
							+ "  values "
							+ " ( :STARTTIME, "
							+ " :PARENTNO, "
							+ " :CHILDNO, "
							+ " :ITEMNO, "
							+ " :MEDORDTYPE, "
							+ " :MEDORD, "
							+ " :PERFORMFREQ, "
							+ " :MEDUSAGE, "
							+ " :DOSE, "
							+ " :DOSEUNIT, "
							+ " :DOSECOUNT, "
							+ " :AMOUNT, "
							+ " :TOTALAMOUNT, "
							+ " :EXECOFFICEID, "
							+ " :UNITPRICE, "
							+ " :PAYSUM, "
							+ " :IRRRESULT, "
							+ " :CHILDREN, "
							+ " :OCCURDATE, "
							+ " :LSTEXECDATE, "
							+ " :EXECTIMES, "
							+ " :OUTHOSMED, "
							+ " :MEDORDDOCTORID, "
							+ " :MEDORDNURSEID, "
							+ " :INHOSID, "
							+ " :CURRENTINHOSMARK, "
							+ " :OPERATORID, "
							+ " :DIAGNOSEID) ";

						struStruct.ParamFields=new ParamField[28];
						struStruct.ParamFields[0]=new ParamField(":STARTTIME","STARTTIME");
						struStruct.ParamFields[1]=new ParamField(":PARENTNO","PARENTNO");
						struStruct.ParamFields[2]=new ParamField(":CHILDNO","CHILDNO");
						struStruct.ParamFields[3]=new ParamField(":ITEMNO","ITEMNO");
						struStruct.ParamFields[4]=new ParamField(":MEDORDTYPE","MEDORDTYPE");
						struStruct.ParamFields[5]=new ParamField(":MEDORD","MEDORD");
						struStruct.ParamFields[6]=new ParamField(":PERFORMFREQ","PERFORMFREQ");
						struStruct.ParamFields[7]=new ParamField(":MEDUSAGE","MEDUSAGE");
						struStruct.ParamFields[8]=new ParamField(":DOSE","DOSE");
						struStruct.ParamFields[9]=new ParamField(":DOSEUNIT","DOSEUNIT");
						struStruct.ParamFields[10]=new ParamField(":DOSECOUNT","DOSECOUNT");
						struStruct.ParamFields[11]=new ParamField(":AMOUNT","AMOUNT");
						struStruct.ParamFields[12]=new ParamField(":TOTALAMOUNT","TOTALAMOUNT");
						struStruct.ParamFields[13]=new ParamField(":EXECOFFICEID","EXECOFFICEID");
						struStruct.ParamFields[14]=new ParamField(":UNITPRICE","UNITPRICE");
						struStruct.ParamFields[15]=new ParamField(":PAYSUM","PAYSUM");
						struStruct.ParamFields[16]=new ParamField(":IRRRESULT","IRRRESULT");
						struStruct.ParamFields[17]=new ParamField(":CHILDREN","CHILDREN");
						struStruct.ParamFields[18]=new ParamField(":OCCURDATE","OCCURDATE");
						struStruct.ParamFields[19]=new ParamField(":LSTEXECDATE","LSTEXECDATE");
						struStruct.ParamFields[20]=new ParamField(":EXECTIMES","EXECTIMES");
						struStruct.ParamFields[21]=new ParamField(":OUTHOSMED","OUTHOSMED");
						struStruct.ParamFields[22]=new ParamField(":MEDORDDOCTORID","MEDORDDOCTORID");
						struStruct.ParamFields[23]=new ParamField(":MEDORDNURSEID","MEDORDNURSEID");
						struStruct.ParamFields[24]=new ParamField(":INHOSID","INHOSID");
						struStruct.ParamFields[25]=new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK");
						struStruct.ParamFields[26]=new ParamField(":OPERATORID","OPERATORID");
						struStruct.ParamFields[27]=new ParamField(":DIAGNOSEID","DIAGNOSEID");

						int intInsertResult=-1;
						intInsertResult=data.ExecuteNonQuery(dr,struStruct);
						if(intInsertResult==0)
						{
							throw new LogonException("插入没有成功");	
						}	
						break;
						case DataRowState.Deleted:
						// Matches on the four key columns only, the same statement deleteEntity
						// builds.
						struStruct.SqlString="DELETE FROM " 
							+ " C_OUTHOSTEMPMEDORD"
							+ " WHERE "
							+ " PARENTNO=:PARENTNO AND" 
							+ " CHILDNO=:CHILDNO AND" 
							+ " INHOSID=:INHOSID AND" 
							+ " CURRENTINHOSMARK=:CURRENTINHOSMARK";

						struStruct.ParamFields=new ParamField[4];
						struStruct.ParamFields[0]=new ParamField(":PARENTNO","PARENTNO");
						struStruct.ParamFields[1]=new ParamField(":CHILDNO","CHILDNO");
						struStruct.ParamFields[2]=new ParamField(":INHOSID","INHOSID");
						struStruct.ParamFields[3]=new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK");

						// Reading a Deleted row's fields with the default row version throws, so
						// RejectChanges first restores the row's original values and state; the
						// key values passed to data are therefore the ones the row held before it
						// was deleted.
						dr.RejectChanges();
						int intDelResult=-1;
						intDelResult=data.ExecuteNonQuery(dr,struStruct);
						if(intDelResult==0)
						{
							// As in the other cases, a zero count raises a LogonException that the
							// outer catch wraps again.
							throw new LogonException("删除没有成功");	
						}	
						break;
						case DataRowState.Modified:
						// The four key columns appear only in the WHERE clause, so this update can
						// never change a row's key; changing a key needs a delete followed by an
						// insert.
						struStruct.SqlString="UPDATE " 
							+ " C_OUTHOSTEMPMEDORD "
							+ " SET "
							+ " STARTTIME=:STARTTIME,"
							+ " ITEMNO=:ITEMNO,"
							+ " MEDORDTYPE=:MEDORDTYPE,"
							+ " MEDORD=:MEDORD,"
							+ " PERFORMFREQ=:PERFORMFREQ,"
							+ " MEDUSAGE=:MEDUSAGE,"
							+ " DOSE=:DOSE,"
							+ " DOSEUNIT=:DOSEUNIT,"
							+ " DOSECOUNT=:DOSECOUNT,"
							+ " AMOUNT=:AMOUNT,"
							+ " TOTALAMOUNT=:TOTALAMOUNT,"
							+ " EXECOFFICEID=:EXECOFFICEID,"
							+ " UNITPRICE=:UNITPRICE,"
							+ " PAYSUM=:PAYSUM,"
							+ " IRRRESULT=:IRRRESULT,"
							+ " CHILDREN=:CHILDREN,"
							+ " OCCURDATE=:OCCURDATE,"
							+ " LSTEXECDATE=:LSTEXECDATE,"
							+ " EXECTIMES=:EXECTIMES,"
							+ " OUTHOSMED=:OUTHOSMED,"
							+ " MEDORDDOCTORID=:MEDORDDOCTORID,"
							+ " MEDORDNURSEID=:MEDORDNURSEID,"
							+ " OPERATORID=:OPERATORID,"
							+ " DIAGNOSEID=:DIAGNOSEID"
							+ " WHERE"
							+ " PARENTNO=:PARENTNO AND" 
							+ " CHILDNO=:CHILDNO AND" 
							+ " INHOSID=:INHOSID AND" 
							+ " CURRENTINHOSMARK=:CURRENTINHOSMARK";
						
						// Placeholders are listed in the order they occur in the statement: the 24
						// SET columns first at indexes 0 to 23, then the four key columns at 24 to
						// 27.
						struStruct.ParamFields=new ParamField[28];
						struStruct.ParamFields[0]=new ParamField(":STARTTIME","STARTTIME");
						struStruct.ParamFields[1]=new ParamField(":ITEMNO","ITEMNO");
						struStruct.ParamFields[2]=new ParamField(":MEDORDTYPE","MEDORDTYPE");
						struStruct.ParamFields[3]=new ParamField(":MEDORD","MEDORD");
						struStruct.ParamFields[4]=new ParamField(":PERFORMFREQ","PERFORMFREQ");
						struStruct.ParamFields[5]=new ParamField(":MEDUSAGE","MEDUSAGE");
						struStruct.ParamFields[6]=new ParamField(":DOSE","DOSE");
						struStruct.ParamFields[7]=new ParamField(":DOSEUNIT","DOSEUNIT");
						struStruct.ParamFields[8]=new ParamField(":DOSECOUNT","DOSECOUNT");
						struStruct.ParamFields[9]=new ParamField(":AMOUNT","AMOUNT");
						struStruct.ParamFields[10]=new ParamField(":TOTALAMOUNT","TOTALAMOUNT");
						struStruct.ParamFields[11]=new ParamField(":EXECOFFICEID","EXECOFFICEID");
						struStruct.ParamFields[12]=new ParamField(":UNITPRICE","UNITPRICE");
						struStruct.ParamFields[13]=new ParamField(":PAYSUM","PAYSUM");
						struStruct.ParamFields[14]=new ParamField(":IRRRESULT","IRRRESULT");
						struStruct.ParamFields[15]=new ParamField(":CHILDREN","CHILDREN");
						struStruct.ParamFields[16]=new ParamField(":OCCURDATE","OCCURDATE");
						struStruct.ParamFields[17]=new ParamField(":LSTEXECDATE","LSTEXECDATE");
						struStruct.ParamFields[18]=new ParamField(":EXECTIMES","EXECTIMES");
						struStruct.ParamFields[19]=new ParamField(":OUTHOSMED","OUTHOSMED");
						struStruct.ParamFields[20]=new ParamField(":MEDORDDOCTORID","MEDORDDOCTORID");
						struStruct.ParamFields[21]=new ParamField(":MEDORDNURSEID","MEDORDNURSEID");
						struStruct.ParamFields[22]=new ParamField(":OPERATORID","OPERATORID");
						struStruct.ParamFields[23]=new ParamField(":DIAGNOSEID","DIAGNOSEID");
						struStruct.ParamFields[24]=new ParamField(":PARENTNO","PARENTNO");
						struStruct.ParamFields[25]=new ParamField(":CHILDNO","CHILDNO");
						struStruct.ParamFields[26]=new ParamField(":INHOSID","INHOSID");
						struStruct.ParamFields[27]=new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK");

						int intUpdResult=-1;
						intUpdResult=data.ExecuteNonQuery(dr,struStruct);
						// Zero here means no database row matched the four key values of the
						// modified row.
						if(intUpdResult==0)
						{
							throw new LogonException("更新没有成功");	
						}	
						break;
					}
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// Deletes one database row per DataRow in the table whatever its RowState, matching on the
		/// four key columns only; unlike updateEntity it calls neither GetChanges nor
		/// RejectChanges, so the rows are passed to data exactly as they are.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct struStruct=new SqlStruct();

				struStruct.SqlString="DELETE FROM " 
					+ " C_OUTHOSTEMPMEDORD"
					+ " WHERE "
					+ " PARENTNO=:PARENTNO AND" 
					+ " CHILDNO=:CHILDNO AND" 
					+ " INHOSID=:INHOSID AND" 
					+ " CURRENTINHOSMARK=:CURRENTINHOSMARK";

				struStruct.ParamFields=new ParamField[4];
				struStruct.ParamFields[0]=new ParamField(":PARENTNO","PARENTNO");
				struStruct.ParamFields[1]=new ParamField(":CHILDNO","CHILDNO");
				struStruct.ParamFields[2]=new ParamField(":INHOSID","INHOSID");
				struStruct.ParamFields[3]=new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK");

				int intResult=-1;
				foreach(DataRow dr in entityData.Tables["C_OUTHOSTEMPMEDORD"].Rows)
				{
					intResult=data.ExecuteNonQuery(dr,struStruct);
					if(intResult==0)
					{
						throw new LogonException("删除没有成功");	
					}	
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Binds the single strKeyValue to all four key placeholders, so a row is returned only
		/// when PARENTNO, CHILDNO, INHOSID and CURRENTINHOSMARK all equal that one value.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct struStruct=new SqlStruct();
		
				string strSql="";
				QueryParameterCollection qpcParams;
				// The result is an OutHosTempMedOrdData instance filled into its
				// C_OUTHOSTEMPMEDORD table, so callers may cast the returned DataSet to that type.
				EntityData.His.Doctor.OutHosTempMedOrdData objData=new EntityData.His.Doctor.OutHosTempMedOrdData();

				// The 28 selected columns are the same ones insertEntity writes, each qualified
				// with the table name.
				strSql="SELECT " 
					+ " C_OUTHOSTEMPMEDORD.STARTTIME,"
					+ " C_OUTHOSTEMPMEDORD.PARENTNO,"
					+ " C_OUTHOSTEMPMEDORD.CHILDNO,"
					+ " C_OUTHOSTEMPMEDORD.ITEMNO,"
					+ " C_OUTHOSTEMPMEDORD.MEDORDTYPE,"
					+ " C_OUTHOSTEMPMEDORD.MEDORD,"
					+ " C_OUTHOSTEMPMEDORD.PERFORMFREQ,"
					+ " C_OUTHOSTEMPMEDORD.MEDUSAGE,"
					+ " C_OUTHOSTEMPMEDORD.DOSE,"
					+ " C_OUTHOSTEMPMEDORD.DOSEUNIT,"
					+ " C_OUTHOSTEMPMEDORD.DOSECOUNT,"
					+ " C_OUTHOSTEMPMEDORD.AMOUNT,"
					+ " C_OUTHOSTEMPMEDORD.TOTALAMOUNT,"
					+ " C_OUTHOSTEMPMEDORD.EXECOFFICEID,"
					+ " C_OUTHOSTEMPMEDORD.UNITPRICE,"
					+ " C_OUTHOSTEMPMEDORD.PAYSUM,"
					+ " C_OUTHOSTEMPMEDORD.IRRRESULT,"
					+ " C_OUTHOSTEMPMEDORD.CHILDREN,"
					+ " C_OUTHOSTEMPMEDORD.OCCURDATE,"
					+ " C_OUTHOSTEMPMEDORD.LSTEXECDATE,"
					+ " C_OUTHOSTEMPMEDORD.EXECTIMES,"
					+ " C_OUTHOSTEMPMEDORD.OUTHOSMED,"
					+ " C_OUTHOSTEMPMEDORD.MEDORDDOCTORID,"
					+ " C_OUTHOSTEMPMEDORD.MEDORDNURSEID,"
					+ " C_OUTHOSTEMPMEDORD.INHOSID,"
					+ " C_OUTHOSTEMPMEDORD.CURRENTINHOSMARK,"
					+ " C_OUTHOSTEMPMEDORD.OPERATORID,"
					+ " C_OUTHOSTEMPMEDORD.DIAGNOSEID"

					+ " from "
					+ " C_OUTHOSTEMPMEDORD  "
					+ " WHERE "
					+ " PARENTNO=:PARENTNO AND " 
					+ " CHILDNO=:CHILDNO AND " 
					+ " INHOSID=:INHOSID AND " 
					+ " CURRENTINHOSMARK=:CURRENTINHOSMARK" ;

				qpcParams=new QueryParameterCollection(4);

				qpcParams.Add(":PARENTNO",strKeyValue);
				qpcParams.Add(":CHILDNO",strKeyValue);
				qpcParams.Add(":INHOSID",strKeyValue);
				qpcParams.Add(":CURRENTINHOSMARK",strKeyValue);
					
				data.ExecuteDataset(strSql,qpcParams,objData,"C_OUTHOSTEMPMEDORD");

				return objData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				SqlStruct struStruct=new SqlStruct();
		
				string strSql="";
				QueryParameterCollection qpcParams;
				EntityData.His.Doctor.OutHosTempMedOrdData objData=new EntityData.His.Doctor.OutHosTempMedOrdData();

				strSql="SELECT " 
					+ " C_OUTHOSTEMPMEDORD.STARTTIME,"
					+ " C_OUTHOSTEMPMEDORD.PARENTNO,"
					+ " C_OUTHOSTEMPMEDORD.CHILDNO,"
					+ " C_OUTHOSTEMPMEDORD.ITEMNO,"
					+ " C_OUTHOSTEMPMEDORD.MEDORDTYPE,"
					+ " C_OUTHOSTEMPMEDORD.MEDORD,"
					+ " C_OUTHOSTEMPMEDORD.PERFORMFREQ,"
					+ " C_OUTHOSTEMPMEDORD.MEDUSAGE,"
					+ " C_OUTHOSTEMPMEDORD.DOSE,"
					+ " C_OUTHOSTEMPMEDORD.DOSEUNIT,"
					+ " C_OUTHOSTEMPMEDORD.DOSECOUNT,"
					+ " C_OUTHOSTEMPMEDORD.AMOUNT,"
					+ " C_OUTHOSTEMPMEDORD.TOTALAMOUNT,"
					+ " C_OUTHOSTEMPMEDORD.EXECOFFICEID,"
					+ " C_OUTHOSTEMPMEDORD.UNITPRICE,"
					+ " C_OUTHOSTEMPMEDORD.PAYSUM,"
					+ " C_OUTHOSTEMPMEDORD.IRRRESULT,"
					+ " C_OUTHOSTEMPMEDORD.CHILDREN,"
					+ " C_OUTHOSTEMPMEDORD.OCCURDATE,"
					+ " C_OUTHOSTEMPMEDORD.LSTEXECDATE,"
					+ " C_OUTHOSTEMPMEDORD.EXECTIMES,"
					+ " C_OUTHOSTEMPMEDORD.OUTHOSMED,"
					+ " C_OUTHOSTEMPMEDORD.MEDORDDOCTORID,"
					+ " C_OUTHOSTEMPMEDORD.MEDORDNURSEID,"
					+ " C_OUTHOSTEMPMEDORD.INHOSID,"
					+ " C_OUTHOSTEMPMEDORD.CURRENTINHOSMARK,"
					+ " C_OUTHOSTEMPMEDORD.OPERATORID,"
					+ " C_OUTHOSTEMPMEDORD.DIAGNOSEID "
					+ " from "
					+ " C_OUTHOSTEMPMEDORD  "
					+ " WHERE "
					+ " PARENTNO=:PARENTNO AND " 
					+ " CHILDNO=:CHILDNO AND " 
					+ " INHOSID=:INHOSID AND " 
					+ " CURRENTINHOSMARK=:CURRENTINHOSMARK" ;

				qpcParams=new QueryParameterCollection(4);

				qpcParams.Add(":PARENTNO",KeyValue[0]);
				qpcParams.Add(":CHILDNO",KeyValue[1]);
				qpcParams.Add(":INHOSID",KeyValue[2]);
				qpcParams.Add(":CURRENTINHOSMARK",KeyValue[3]);
					
				data.ExecuteDataset(strSql,qpcParams,objData,"C_OUTHOSTEMPMEDORD");

				return objData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Returns every column of every row for one INHOSID, across all CURRENTINHOSMARK values,
		/// in an untyped DataSet; no table name is passed, so the name of the filled table is
		/// chosen inside ExecuteDataset.
		/// </summary>
		public DataSet FindAllByInHosID(string InHosID)
		{
			try
			{
				string strSql="";
		
				QueryParameterCollection qpcParams=new QueryParameterCollection(1);
				DataSet objData=new DataSet();
				objData.Clear();

				strSql="SELECT * FROM C_OUTHOSTEMPMEDORD WHERE INHOSID=:INHOSID";
				qpcParams.Add(":INHOSID",InHosID);

				data.ExecuteDataset(strSql,qpcParams,objData);

				return objData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Narrows the previous query to a single CURRENTINHOSMARK; the mark is bound as an int,
		/// while the key lookups bind whatever object the caller supplies.
		/// </summary>
		public DataSet FindAllByInHosID(string InHosID,int CurrentInHosMark)
		{
			try
			{
				string strSql="";
		
				QueryParameterCollection qpcParams=new QueryParameterCollection(2);
				DataSet objData=new DataSet();
				objData.Clear();

				strSql="SELECT * FROM C_OUTHOSTEMPMEDORD WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK =:CURRENTINHOSMARK";
				qpcParams.Add(":INHOSID",InHosID);
				qpcParams.Add(":CURRENTINHOSMARK",CurrentInHosMark);

				data.ExecuteDataset(strSql,qpcParams,objData);

				return objData;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
	}
	
}
