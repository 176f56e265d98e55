/*
 * Reads and writes rows of the H_LEAVEHOSLEECHDOM_RECORD table through one injected IDataAccess
 * object, which runs every statement in the class. DataSet writes come in two shapes: insertEntity
 * and deleteEntity send each row of the named table as it stands, while updateEntity and
 * updateEntityChangeLeechdom walk the GetChanges copy and choose INSERT, DELETE or UPDATE by
 * RowState. The queries fill a typed LeaveHosLeechdomRecordData or a plain DataSet, many limited
 * to lines with LEECHDOMSTATE 0 and SENDLEECHDOMMARK 0 and joined to the drug catalogue tables.
 * Failures inside each try block are rethrown as LogonException, and any write that affects zero
 * rows throws.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Collections;
using EntityData.His.Inpatient;
using Sylatro.Data;

namespace EntityDAO.His.Inpatient
{
	/// <summary>
	/// DAO:LeaveHosLeechdomRecord 的摘要说明。
	/// </summary>
	public class LeaveHosLeechdomRecordDAO:Sylatro.Framework.IEntityDAO
	{
		/// <summary>
		/// The data-access object is supplied by the constructor; the parameterless constructor
		/// leaves it null, so every method then fails.
		/// </summary>
		private Sylatro.Data.IDataAccess data;                   
		
		public LeaveHosLeechdomRecordDAO()
		{}

		/// <summary>
		/// No method here opens or commits a transaction, so whether the rows written by one call
		/// commit together is decided by how the caller set up the data object passed in.
		/// </summary>
		public LeaveHosLeechdomRecordDAO(Sylatro.Data.IDataAccess data)
		{
			this.data=data;
		}

		/// <summary>
		/// 插入对象到数据库
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			// Everything runs inside one try, so a missing table, a null data object or the
			// zero-row check below all leave through the single catch at the end as a
			// LogonException.
			try
			{
				// A single SqlStruct serves every row; only the DataRow passed with it changes
				// between executions.
				SqlStruct struInsert = new SqlStruct();
				struInsert.SqlString = "INSERT INTO H_LEAVEHOSLEECHDOM_RECORD "+
				" (INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,LEECHDOMNO,ECIPENUM,UNITPRICE,AMOUNT,"+
				"    MONEY,DOSAGE,BILLOFOFFICEID,BILLOFDOCTORID,STOREROOMID,OCCUROFFICEID,OPERATEDATE,OPERATORID,LEAVEHOSLEECHDOM,LEECHDOMSTATE,SENDLEECHDOMMARK,MEDICARETYPE) "+
				" values "+
				" (:INHOSID,:CURRENTINHOSMARK,:DETAILACCOUNTID,:LEECHDOMNO,:ECIPENUM,:UNITPRICE,:AMOUNT,:MONEY,:DOSAGE,:BILLOFOFFICEID,:BILLOFDOCTORID,"+
				":STOREROOMID,:OCCUROFFICEID,:OPERATEDATE,:OPERATORID,:LEAVEHOSLEECHDOM,:LEECHDOMSTATE,:SENDLEECHDOMMARK,:MEDICARETYPE)";

				// Each ParamField pairs a placeholder with the column of the same name, covering
				// the same 19 columns as the VALUES clause; SERIALNO, LEECHSOURCETYPE and
				// EXECTYPE, which updateEntityChangeLeechdom writes, are not written by this
				// method.
				struInsert.ParamFields =new ParamField[] {new ParamField(":INHOSID","INHOSID"),
															 new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
															 new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
															 new ParamField(":LEECHDOMNO","LEECHDOMNO"),
															 new ParamField(":ECIPENUM","ECIPENUM"),
															 new ParamField(":UNITPRICE","UNITPRICE"),
															 new ParamField(":AMOUNT","AMOUNT"),
															 new ParamField(":MONEY","MONEY"),
															 new ParamField(":DOSAGE","DOSAGE"),
															 new ParamField(":BILLOFOFFICEID","BILLOFOFFICEID"),
															 new ParamField(":BILLOFDOCTORID","BILLOFDOCTORID"),
															 new ParamField(":STOREROOMID","STOREROOMID"),
															 new ParamField(":OCCUROFFICEID","OCCUROFFICEID"),
															 new ParamField(":OPERATEDATE","OPERATEDATE"),
															 new ParamField(":OPERATORID","OPERATORID"),
															 new ParamField(":LEAVEHOSLEECHDOM","LEAVEHOSLEECHDOM"),
															 new ParamField(":LEECHDOMSTATE","LEECHDOMSTATE"),
															 new ParamField(":SENDLEECHDOMMARK","SENDLEECHDOMMARK"),
															 new ParamField(":MEDICARETYPE","MEDICARETYPE")};
			
				int rtn=0;
				// RowState is not checked, so every row in the table is sent as an INSERT. If the
				// DataSet has no table with this name, the indexer yields null and reading Rows
				// throws, which the catch wraps.
				foreach(DataRow dr in entityData.Tables["H_LEAVEHOSLEECHDOM_RECORD"].Rows)
				{
					// One statement runs per row; with three rows there are three executions, and
					// rtn holds only the count of the latest one.
					rtn = data.ExecuteNonQuery(dr ,struInsert);
					// A statement that affects no row counts as failure; any rows already inserted
					// earlier in this loop are not undone here and depend on the caller's
					// transaction.
					if(rtn==0)
					{
						throw new Sylatro.ExceptionManagement.LogonException("数据插入失败!");
					}
				}
			}
			catch(Exception myE )
			{
				// This catch also receives the LogonException thrown for a zero-row result, so
				// that failure reaches the caller wrapped once more, with the same message outside
				// and the first exception as inner.
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}
		
		/// <summary>
		/// 更新更新对象到数据库
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				int rtn=0;
				SqlStruct sqlStruct = new SqlStruct();

				// GetChanges returns null when there are no pending changes, and then nothing is
				// written.
				if (entityData.GetChanges() == null) return;
				// GetChanges is called again here and builds a fresh copy of the changed rows, so
				// the rows handled below belong to that copy; entityData keeps its own row states,
				// and accepting them afterwards is left to the caller.
				foreach(DataRow dr in entityData.GetChanges().Tables["H_LEAVEHOSLEECHDOM_RECORD"].Rows)
				{
					// The switch has a case for Added, Deleted and Modified and no default, so a
					// row copied in any other state passes through without a statement.
					switch (dr.RowState)
					{
						// Each case rewrites the shared sqlStruct before it executes, so the
						// statement and parameter list must be set together in every case.
						case DataRowState.Added:
							// The Added case writes the same 19 columns as insertEntity, so a new
							// row here needs the same columns filled as an insert through that
							// method.
							sqlStruct.SqlString = "INSERT INTO H_LEAVEHOSLEECHDOM_RECORD (INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,LEECHDOMNO,ECIPENUM,"+
								"    UNITPRICE,AMOUNT,MONEY,DOSAGE,BILLOFOFFICEID,BILLOFDOCTORID,STOREROOMID,OCCUROFFICEID,OPERATEDATE,OPERATORID,LEAVEHOSLEECHDOM,LEECHDOMSTATE,"+
								"    SENDLEECHDOMMARK,MEDICARETYPE) "+
								" values "+
								" (:INHOSID,:CURRENTINHOSMARK,:DETAILACCOUNTID,:LEECHDOMNO,:ECIPENUM,:UNITPRICE,:AMOUNT,:MONEY,:DOSAGE,:BILLOFOFFICEID,:BILLOFDOCTORID,"+
								":STOREROOMID,:OCCUROFFICEID,:OPERATEDATE,:OPERATORID,:LEAVEHOSLEECHDOM,:LEECHDOMSTATE,:SENDLEECHDOMMARK,:MEDICARETYPE)";

							sqlStruct.ParamFields =new ParamField[] {new ParamField(":INHOSID","INHOSID"),
																		new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
																		new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
																		new ParamField(":LEECHDOMNO","LEECHDOMNO"),
																		new ParamField(":ECIPENUM","ECIPENUM"),
																		new ParamField(":UNITPRICE","UNITPRICE"),
																		new ParamField(":AMOUNT","AMOUNT"),
																		new ParamField(":MONEY","MONEY"),
																		new ParamField(":DOSAGE","DOSAGE"),
																		new ParamField(":BILLOFOFFICEID","BILLOFOFFICEID"),
																		new ParamField(":BILLOFDOCTORID","BILLOFDOCTORID"),
																		new ParamField(":STOREROOMID","STOREROOMID"),
																		new ParamField(":OCCUROFFICEID","OCCUROFFICEID"),
																		new ParamField(":OPERATEDATE","OPERATEDATE"),
																		new ParamField(":OPERATORID","OPERATORID"),
																		new ParamField(":LEAVEHOSLEECHDOM","LEAVEHOSLEECHDOM"),
																		new ParamField(":LEECHDOMSTATE","LEECHDOMSTATE"),
																		new ParamField(":SENDLEECHDOMMARK","SENDLEECHDOMMARK"),
																		new ParamField(":MEDICARETYPE","MEDICARETYPE")};
							// A zero row count is treated as failure, and the exception aborts the
							// loop, so later rows are not written.
							rtn = data.ExecuteNonQuery(dr ,sqlStruct);
							// The check runs per row; rows handled earlier in the loop stay
							// written when a later row throws.
							if(rtn==0)
							{
								throw new Sylatro.ExceptionManagement.LogonException("数据插入失败!");
							}
						break;
						case DataRowState.Deleted:
							// Deletion is keyed by DETAILACCOUNTID, LEECHDOMSTATE and ORDERID, not
							// by INHOSID, so it depends on those three columns identifying the
							// line.
							sqlStruct.SqlString="DELETE FROM H_LEAVEHOSLEECHDOM_RECORD WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMSTATE=:LEECHDOMSTATE AND ORDERID=:ORDERID";
							// All three values come from the row passed to ExecuteNonQuery, so the
							// row's table has to carry ORDERID as well as the two other key
							// columns.
							sqlStruct.ParamFields=new ParamField[]{new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
																		new ParamField(":LEECHDOMSTATE","LEECHDOMSTATE"),
																		new ParamField(":ORDERID","ORDERID")};
							// RejectChanges restores the deleted row's original values so its key
							// columns can be read for the parameters; a row in Deleted state
							// throws when its current values are accessed. This also takes the row
							// out of the change set, so AcceptChanges on the caller's copy will
							// not see it as deleted.
							dr.RejectChanges();
							// This runs after RejectChanges, so the values bound are the ones the
							// row held before it was marked deleted.
							rtn = data.ExecuteNonQuery(dr ,sqlStruct);
							if(rtn==0)
							{
								throw new Sylatro.ExceptionManagement.LogonException("数据插删除失败!");
							}
						break;
						case DataRowState.Modified:
							// The update matches only rows whose stored LEECHDOMSTATE is 0, while
							// the SET clause writes the new state; a row already moved out of
							// state 0 is matched by nothing, returns 0 and throws.
							sqlStruct.SqlString = "UPDATE H_LEAVEHOSLEECHDOM_RECORD SET LEECHDOMSTATE=:LEECHDOMSTATE,ECIPENUM=:ECIPENUM,UNITPRICE=:UNITPRICE,"+
								"    AMOUNT=:AMOUNT,MONEY=:MONEY,DOSAGE=:DOSAGE,BILLOFOFFICEID=:BILLOFOFFICEID,BILLOFDOCTORID=:BILLOFDOCTORID,STOREROOMID=:STOREROOMID,"+
								"    OCCUROFFICEID=:OCCUROFFICEID,OPERATEDATE=:OPERATEDATE,OPERATORID=:OPERATORID,LEAVEHOSLEECHDOM=:LEAVEHOSLEECHDOM,SENDLEECHDOMMARK = :SENDLEECHDOMMARK,"+
								"    MEDICARETYPE=:MEDICARETYPE WHERE INHOSID=:INHOSID AND DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMSTATE=0 AND CURRENTINHOSMARK=:CURRENTINHOSMARK "+
								"    AND LEECHDOMNO=:LEECHDOMNO";

							// SET values come first and WHERE keys after; INHOSID,
							// DETAILACCOUNTID, CURRENTINHOSMARK and LEECHDOMNO are bound from the
							// same row as the new values, so editing one of those columns on the
							// row changes which stored record the WHERE matches.
							sqlStruct.ParamFields =new ParamField[] {new ParamField(":LEECHDOMSTATE","LEECHDOMSTATE"),
																		new ParamField(":ECIPENUM","ECIPENUM"),
																		new ParamField(":UNITPRICE","UNITPRICE"),
																		new ParamField(":AMOUNT","AMOUNT"),
																		new ParamField(":MONEY","MONEY"),
																		new ParamField(":DOSAGE","DOSAGE"),
																		new ParamField(":BILLOFOFFICEID","BILLOFOFFICEID"),
																		new ParamField(":BILLOFDOCTORID","BILLOFDOCTORID"),
																		new ParamField(":STOREROOMID","STOREROOMID"),
																		new ParamField(":OCCUROFFICEID","OCCUROFFICEID"),
																		new ParamField(":OPERATEDATE","OPERATEDATE"),
																		new ParamField(":OPERATORID","OPERATORID"),
																		new ParamField(":LEAVEHOSLEECHDOM","LEAVEHOSLEECHDOM"),
																		new ParamField(":SENDLEECHDOMMARK","SENDLEECHDOMMARK"),
																		new ParamField(":MEDICARETYPE","MEDICARETYPE"),
																		new ParamField(":INHOSID","INHOSID"),
																		new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
																		new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
																		new ParamField(":LEECHDOMNO","LEECHDOMNO")};
							// Example: a row whose stored LEECHDOMSTATE is already 1 gives rtn 0
							// here, and the exception stops the remaining rows of the change copy.
							rtn = data.ExecuteNonQuery(dr ,sqlStruct);
							if(rtn==0)
							{
								throw new Sylatro.ExceptionManagement.LogonException("数据更新失败!");
							}
						break;
					}
				}
			}
			catch(Exception myE )
			{
				// As in insertEntity, the zero-row exceptions raised above are wrapped a second
				// time here.
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}

		/// <summary>
		/// 从数据库中删除对象
		/// </summary>
		/// <param name="entityData">数据对象</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				// The DELETE text and parameters are the same as in the Deleted case of
				// updateEntity, set once before the loop.
				SqlStruct struDel = new SqlStruct();
				struDel.SqlString = "DELETE FROM H_LEAVEHOSLEECHDOM_RECORD WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMSTATE=:LEECHDOMSTATE AND ORDERID=:ORDERID";
				struDel.ParamFields =new ParamField[]{new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
														 new ParamField(":LEECHDOMSTATE","LEECHDOMSTATE"),
														 new ParamField(":ORDERID","ORDERID")};
				int rtn=0;
				// RowState is not checked and no RejectChanges is done, so the rows passed in must
				// have readable key values; in updateEntity a row already marked Deleted is first
				// restored for this reason.
				foreach(DataRow dr in entityData.Tables["H_LEAVEHOSLEECHDOM_RECORD"].Rows)
				{
					rtn = data.ExecuteNonQuery(dr ,struDel);
					// A row that matches nothing stops the loop; deletes done earlier in the same
					// call are not put back here.
					if(rtn==0)
					{
						throw new Sylatro.ExceptionManagement.LogonException("数据删除失败!");
					}
				}
			}
			catch(Exception myE )
			{
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}


		/// <summary>
		/// 按主键搜索对象,此重载不查询数据库,始终返回空
		/// </summary>
		/// <returns>空</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				// Callers receive null, not an empty DataSet, so they must test the result before
				// reading Tables.
				return null;
			}
			catch(Exception myE)
			{
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}
		/// <summary>
		/// 更新药品计费记录
		/// </summary>
		/// <param name="entityData">药品计费记录</param>
		public void updateEntityChangeLeechdom(DataSet entityData)
		{
			// This variant differs from updateEntity in three places: its INSERT also writes
			// SERIALNO, LEECHSOURCETYPE and EXECTYPE, its DELETE is keyed by INHOSID, LEECHDOMNO,
			// DETAILACCOUNTID and LEECHDOMSTATE instead of ORDERID, and its UPDATE writes only the
			// dispensing mark and storeroom.
			try
			{
				int	rtn=0;

				// Only the Added and Deleted cases use sqlStruct; the Modified case builds its own
				// SQL text and parameter collection.
				SqlStruct sqlStruct = new SqlStruct();

				// GetChanges returns null when nothing changed, so the loop below would fail
				// without this early return; an unchanged DataSet is a no-op.
				DataSet dsModifed=entityData.GetChanges();
				if(dsModifed==null) return;

				// The loop walks the change copy, so the row states read by the switch are those
				// of the copy, and the rows of entityData itself are not touched.
				foreach(DataRow dr in dsModifed.Tables["H_LEAVEHOSLEECHDOM_RECORD"].Rows)
				{
					switch (dr.RowState)
					{
						case DataRowState.Added:
							// The insert has 22 columns: the 19 of insertEntity plus SERIALNO,
							// LEECHSOURCETYPE and EXECTYPE, so rows added through this method need
							// those three columns in their table.
							sqlStruct.SqlString = "INSERT INTO H_LEAVEHOSLEECHDOM_RECORD (INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,LEECHDOMNO,ECIPENUM,UNITPRICE,"+
								"    AMOUNT,MONEY,DOSAGE,BILLOFOFFICEID,BILLOFDOCTORID,STOREROOMID,OCCUROFFICEID,OPERATEDATE,OPERATORID,LEAVEHOSLEECHDOM,LEECHDOMSTATE,SENDLEECHDOMMARK,"+
								"    MEDICARETYPE,SERIALNO,LEECHSOURCETYPE,EXECTYPE) "+
								" values "+
								" (:INHOSID,:CURRENTINHOSMARK,:DETAILACCOUNTID,:LEECHDOMNO,:ECIPENUM,:UNITPRICE,:AMOUNT,:MONEY,:DOSAGE,:BILLOFOFFICEID,"+
								":BILLOFDOCTORID,:STOREROOMID,:OCCUROFFICEID,:OPERATEDATE,:OPERATORID,:LEAVEHOSLEECHDOM,:LEECHDOMSTATE,:SENDLEECHDOMMARK,:MEDICARETYPE,:SERIALNO,:LEECHSOURCETYPE,:EXECTYPE)";

							// The ParamField list mirrors the 22 placeholders of the VALUES clause
							// one for one.
							sqlStruct.ParamFields =new ParamField[] {new ParamField(":INHOSID","INHOSID"),
																		new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
																		new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
																		new ParamField(":LEECHDOMNO","LEECHDOMNO"),
																		new ParamField(":ECIPENUM","ECIPENUM"),
																		new ParamField(":UNITPRICE","UNITPRICE"),
																		new ParamField(":AMOUNT","AMOUNT"),
																		new ParamField(":MONEY","MONEY"),
																		new ParamField(":DOSAGE","DOSAGE"),
																		new ParamField(":BILLOFOFFICEID","BILLOFOFFICEID"),
																		new ParamField(":BILLOFDOCTORID","BILLOFDOCTORID"),
																		new ParamField(":STOREROOMID","STOREROOMID"),
																		new ParamField(":OCCUROFFICEID","OCCUROFFICEID"),
																		new ParamField(":OPERATEDATE","OPERATEDATE"),
																		new ParamField(":OPERATORID","OPERATORID"),
																		new ParamField(":LEAVEHOSLEECHDOM","LEAVEHOSLEECHDOM"),
																		new ParamField(":LEECHDOMSTATE","LEECHDOMSTATE"),
																		new ParamField(":SENDLEECHDOMMARK","SENDLEECHDOMMARK"),
																		new ParamField(":MEDICARETYPE","MEDICARETYPE"),
																		new ParamField(":SERIALNO","SERIALNO"),
                                                                        new ParamField(":LEECHSOURCETYPE","LEECHSOURCETYPE"),
                                                                        new ParamField(":EXECTYPE","EXECTYPE")};
							// A zero count stops the loop with an exception, leaving rows written
							// earlier in this call in place.
							rtn = data.ExecuteNonQuery(dr ,sqlStruct);
							if(rtn==0)
							{
								throw new Sylatro.ExceptionManagement.LogonException("数据插入失败!");
							}
							break;
						case DataRowState.Deleted:
							// Unlike updateEntity's Deleted case, ORDERID plays no part here;
							// every stored line sharing these four values is removed, and rtn can
							// then be above 1.
							sqlStruct.SqlString="DELETE FROM H_LEAVEHOSLEECHDOM_RECORD WHERE INHOSID=:INHOSID AND LEECHDOMNO=:LEECHDOMNO AND DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMSTATE=:LEECHDOMSTATE";
							sqlStruct.ParamFields=new ParamField[]{new ParamField(":INHOSID","INHOSID"),
																	  new ParamField(":LEECHDOMNO","LEECHDOMNO"),
																	  new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
																	  new ParamField(":LEECHDOMSTATE","LEECHDOMSTATE")};
							// The row is restored so its original INHOSID, LEECHDOMNO,
							// DETAILACCOUNTID and LEECHDOMSTATE can be bound; values of a Deleted
							// row cannot be read directly.
							dr.RejectChanges();
							// The values are bound from the restored row, so the four keys are the
							// ones it held before deletion.
							rtn = data.ExecuteNonQuery(dr ,sqlStruct);
							if(rtn==0)
							{
								throw new Sylatro.ExceptionManagement.LogonException("数据删除失败!");
							}
							break;
						case DataRowState.Modified:
							//更新领药标记,发药药房
							QueryParameterCollection qCollection=new QueryParameterCollection(5);
                           
							// Only the dispensing mark and pharmacy change here; every other
							// column edited on the row is not written. The WHERE clause matches
							// only lines that are still unrefunded (LEECHDOMSTATE 0) and not yet
							// dispensed (SENDLEECHDOMMARK 0), so a line that was already dispensed
							// matches nothing and the method throws.
							string strSqlStore="UPDATE H_LEAVEHOSLEECHDOM_RECORD SET "+
								"SENDLEECHDOMMARK = :SENDLEECHDOMMARK,"+
								"STOREROOMID = :STOREROOMID "+
								" WHERE INHOSID = :INHOSID "+
								"AND CURRENTINHOSMARK = :CURRENTINHOSMARK"+
								" AND DETAILACCOUNTID = :DETAILACCOUNTID"+
								" AND LEECHDOMNO = :LEECHDOMNO"+
								" AND LEECHDOMSTATE = 0"+ 
								" AND SENDLEECHDOMMARK = 0";
							// Values are trimmed strings, except CURRENTINHOSMARK, which is passed
							// as the raw column value.
							qCollection.Add(":SENDLEECHDOMMARK",dr["SENDLEECHDOMMARK"].ToString().Trim());
							qCollection.Add(":INHOSID",dr["INHOSID"].ToString().Trim());
							qCollection.Add(":CURRENTINHOSMARK",dr["CURRENTINHOSMARK"]);
							qCollection.Add(":DETAILACCOUNTID",dr["DETAILACCOUNTID"].ToString().Trim());
							qCollection.Add(":LEECHDOMNO",dr["LEECHDOMNO"].ToString().Trim());
							qCollection.Add(":STOREROOMID",dr["STOREROOMID"].ToString().Trim());
							// This case alone uses the overload taking SQL text and a parameter
							// collection, so only the six values added above reach the database,
							// not the row's other columns.
							rtn = data.ExecuteNonQuery(strSqlStore,qCollection);
							if(rtn==0)
							{
								throw new Sylatro.ExceptionManagement.LogonException("数据更新失败!");
							}
							break;
					}
				}
			}
			catch(Exception myE )
			{
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}
 	
		
		/// <summary>
		/// 搜索数据库中唯一行对象
		/// </summary>
		/// <param name="KeyValue">数据对象查询条件</param>
		/// <returns>数据集</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				SqlStruct strSql	= new SqlStruct();
				string	  strSqlText= "";

				// All rows matching the three values are returned; nothing here limits the result
				// to one row.
				strSqlText= "SELECT * from H_LEAVEHOSLEECHDOM_RECORD "+
					"WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMSTATE=:LEECHDOMSTATE AND ORDERID=:ORDERID";
				QueryParameterCollection qCollection=new QueryParameterCollection(3);
				// KeyValue must hold DETAILACCOUNTID, LEECHDOMSTATE and ORDERID, in that order, at
				// indexes 0 to 2.
				qCollection.Add(":DETAILACCOUNTID",KeyValue[0]);
				// A list shorter than three items makes one of these index reads throw
				// ArgumentOutOfRangeException, which the catch wraps.
				qCollection.Add(":LEECHDOMSTATE",KeyValue[1]);
				qCollection.Add(":ORDERID",KeyValue[2]);

				// Filling a LeaveHosLeechdomRecordData under the table name
				// H_LEAVEHOSLEECHDOM_RECORD gives callers a DataSet whose table has the name that
				// insertEntity, updateEntity and deleteEntity look up.
				LeaveHosLeechdomRecordData myResultDS	= new EntityData.His.Inpatient.LeaveHosLeechdomRecordData();
	
				//执行无事务控制的查询
				data.ExecuteDataset(strSqlText,qCollection,(DataSet)myResultDS,"H_LEAVEHOSLEECHDOM_RECORD");

				return myResultDS;
			}
			catch(Exception myE)
			{
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}
	
		/// <summary>
		/// 搜索数据库中所有对象
		/// </summary>
		/// <returns>数据集</returns>
		public DataSet FindAll()
		{
			try
			{
				// There is no WHERE clause: every row of the table is loaded in one call.
				string strSqlText = "SELECT * FROM H_LEAVEHOSLEECHDOM_RECORD";
				LeaveHosLeechdomRecordData myResultDS	= new LeaveHosLeechdomRecordData();
				// The rows land under the table name H_LEAVEHOSLEECHDOM_RECORD, matching the name
				// the write methods read.
				data.ExecuteDataset(strSqlText,myResultDS,"H_LEAVEHOSLEECHDOM_RECORD");

				return myResultDS;
			}
			catch(Exception myE)
			{
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}
		
		/// <summary>
		/// 搜索数据库中所有对象,根据住院ID
		/// </summary>
		/// <param name="strInHosID">住院病人的ID号</param>
		/// <returns>药品记录表,集合</returns>
		public DataSet FindByInHosID(string strInHosID)
		{
			try
			{
				// This matches every row with this INHOSID, across all CURRENTINHOSMARK values and
				// in any LEECHDOMSTATE or SENDLEECHDOMMARK.
				string	myStrSql="SELECT * FROM H_LEAVEHOSLEECHDOM_RECORD WHERE INHOSID =:INHOSID";
				QueryParameterCollection qCollection=new QueryParameterCollection(1);
				qCollection.Add(":INHOSID",strInHosID);
				DataSet rtnData=new EntityData.His.Inpatient.LeaveHosLeechdomRecordData();
				data.ExecuteDataset(myStrSql,qCollection,rtnData,"H_LEAVEHOSLEECHDOM_RECORD");
				return rtnData;
			}
			catch(Exception myE)
			{
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}
		
		/// <summary>
		/// 搜索数据库中所有对象,根据住院ID
		/// </summary>
		/// <param name="strInHosID">住院病人的ID号</param>
		/// <returns>药品记录表,集合</returns>
		public DataSet FindByInHosID(string strInHosID,int currentMark)
		{
			try
			{
				// An inner join to T_CODEX_DETAIL on LEECHDOMNO = LEECHDOMDETAILNO adds TRADENAME,
				// returned as CURRENCYNAME, and SPECS; a line with no catalogue match is left out.
				// The WHERE holds only INHOSID and the join.
				string	myStrSql="SELECT H_LEAVEHOSLEECHDOM_RECORD.*,T_CODEX_DETAIL.TRADENAME  CURRENCYNAME,SPECS FROM H_LEAVEHOSLEECHDOM_RECORD,T_CODEX_DETAIL WHERE INHOSID =:INHOSID  AND H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO";
				QueryParameterCollection qCollection=new QueryParameterCollection(1);
				qCollection.Add(":INHOSID",strInHosID);
				DataSet rtnData=new EntityData.His.Inpatient.LeaveHosLeechdomRecordData();
				data.ExecuteDataset(myStrSql,qCollection,rtnData,"H_LEAVEHOSLEECHDOM_RECORD");
				return rtnData;
			}
			catch(Exception myE)
			{
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}

		/// <summary>
		/// 搜索数据库中所有对象,根据住院ID
		/// </summary>
		/// <param name="strInHosID">住院病人的ID号</param>
		/// <returns>药品记录表,集合</returns>
		public DataSet FindFeeNoRefundmentByInHosID(string strInHosID,int currentMark)
		{
			try
			{
				// Two filters are added to the joined query: the given CURRENTINHOSMARK and
				// LEECHDOMSTATE 0. ORDER BY DETAILACCOUNTID keeps the lines of one bill next to
				// each other; within a bill their order is not fixed.
				string	myStrSql="SELECT H_LEAVEHOSLEECHDOM_RECORD.*,T_CODEX_DETAIL.TRADENAME  CURRENCYNAME,SPECS FROM H_LEAVEHOSLEECHDOM_RECORD,T_CODEX_DETAIL WHERE INHOSID =:INHOSID  AND H_LEAVEHOSLEECHDOM_RECORD.CURRENTINHOSMARK=:CURRENTMARK AND H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMSTATE=0  ORDER BY H_LEAVEHOSLEECHDOM_RECORD.DETAILACCOUNTID ";
				QueryParameterCollection qCollection=new QueryParameterCollection(2);
				qCollection.Add(":INHOSID",strInHosID);
				qCollection.Add(":CURRENTMARK",currentMark);
				DataSet rtnData=new EntityData.His.Inpatient.LeaveHosLeechdomRecordData();
				data.ExecuteDataset(myStrSql,qCollection,rtnData,"H_LEAVEHOSLEECHDOM_RECORD");
				return rtnData;
			}
			catch(Exception myE)
			{
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}

		/// <summary>
		/// 搜索数据库中所有对象,根据住院ID
		/// </summary>
		/// <param name="strInHosID">住院病人的ID号</param>
		/// <returns>药品记录表,集合</returns>
		public DataSet FindRecordByInHosID(string strInHosID,int currentMark)
		{
			try
			{
				// The filters, join and order are the same as in FindFeeNoRefundmentByInHosID;
				// only the placeholder name differs, :CURRENTINHOSMARK instead of :CURRENTMARK, so
				// both return the same rows for the same arguments.
				string	myStrSql=
					" SELECT H_LEAVEHOSLEECHDOM_RECORD.*,T_CODEX_DETAIL.TRADENAME  CURRENCYNAME,SPECS FROM H_LEAVEHOSLEECHDOM_RECORD,T_CODEX_DETAIL WHERE INHOSID =:INHOSID " +
					" AND H_LEAVEHOSLEECHDOM_RECORD.CURRENTINHOSMARK=:CURRENTINHOSMARK " +
					" AND H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO " +
					" AND H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMSTATE=0 " +
					" ORDER BY H_LEAVEHOSLEECHDOM_RECORD.DETAILACCOUNTID ";
				QueryParameterCollection qCollection=new QueryParameterCollection(2);
				qCollection.Add(":INHOSID",strInHosID);
				qCollection.Add(":CURRENTINHOSMARK",currentMark);
				DataSet rtnData=new EntityData.His.Inpatient.LeaveHosLeechdomRecordData();
				data.ExecuteDataset(myStrSql,qCollection,rtnData,"H_LEAVEHOSLEECHDOM_RECORD");
				return rtnData;
			}
			catch(Exception myE)
			{
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}
		/// <summary>
		/// 获取药房待领药病人信息（领药标记＝0（待领药））
		/// </summary>
		/// <param name="strOfficeId">开立科室</param>
		/// <param name="strPharmacyId">药房／药库</param>
		/// <param name="intState">类型</param>
		/// <returns>病人信息数据集</returns>
		public DataSet GetPatientInfoByOfficeIdPharmacyId(string strOfficeId,string strPharmacyId,int intState)
		{
			try
			{
				string strSql=string.Empty;
				QueryParameterCollection qCollection=new QueryParameterCollection(2);
				DataSet rtnData=new DataSet();
				// R1 links each line's INHOSID to H_LEAVEHOS_RECORD, and P is reached through R1's
				// DIAGNOSEID. DISTINCT collapses the many lines of one patient, and any repeats
				// from several R1 rows, to a single INHOSID, PATIENTNAME, SEX row.
				strSql="SELECT DISTINCT R.INHOSID,P.PATIENTNAME,P.SEX "+
					"FROM H_LEAVEHOSLEECHDOM_RECORD R,H_LEAVEHOS_RECORD  R1,T_PATIENT_INFO P WHERE "+
					"R.INHOSID = R1.INHOSID AND R1.DIAGNOSEID = P.DIAGNOSEID "+
					"AND R.LEECHDOMSTATE = 0 AND R.SENDLEECHDOMMARK = 0 AND R.STOREROOMID = :STOREROOMID";
				// intState picks the office filter: 0 matches the billing office, 1 matches the
				// billing office when no executing office is set, and 2 matches the executing
				// office. Any other value adds no office filter, yet :OFFICEID is still bound.
				switch(intState)
				{
					// Example: intState 0 with office A and pharmacy B gives the patients who have
					// lines with LEECHDOMSTATE 0 and SENDLEECHDOMMARK 0 on storeroom B, billed by
					// office A.
					case 0:
						strSql+=" AND R.BILLOFOFFICEID = :OFFICEID";
						break;
					case 1:
						// An empty string and NULL are both checked; in Oracle '' is NULL, so the
						// equality test never matches and the IS NULL test does the work.
						strSql+=" AND R.BILLOFOFFICEID = :OFFICEID AND (R.OCCUROFFICEID = '' or R.OCCUROFFICEID is null)";
						break;
					case 2:
						strSql+=" AND R.OCCUROFFICEID = :OFFICEID";
						break;
				}
				// Both parameters are added in every case, after the switch has fixed the SQL
				// text.
				qCollection.Add(":STOREROOMID", strPharmacyId);
				qCollection.Add(":OFFICEID", strOfficeId);
				// rtnData is a plain DataSet and no table name is passed, unlike the typed queries
				// above.
				data.ExecuteDataset(strSql,qCollection,rtnData);
				return rtnData;
			}
			catch(Exception myE)
			{
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}

		/// <summary>
		/// 读取药房药品信息（领药标记＝0（待领药））
		/// </summary>
		/// <param name="strOfficeId">开立科室</param>
		/// <param name="strPharmacyId">药房／药库</param>
		/// <param name="intState">类型</param>
		/// <returns>领药记录列表</returns>
		public DataSet GetLeeInfoByOfficeIdPharmacyId(string strOfficeId,string strPharmacyId,int intState)
		{
			try
			{
				string strSql="";
				// The result is a plain DataSet and carries catalogue columns such as
				// LEECHDOMNAME, SPECS and UNIT beside the record columns.
				DataSet rtnData=new DataSet();
				QueryParameterCollection qCollection=new QueryParameterCollection(2);
				// The inline view renames LEECHDOMDETAILNO to LEECHDOMNO so the join on
				// T.LEECHDOMNO works. ORDERID is returned as the constant 0 so callers get the
				// column even though it is not read here.
				strSql="SELECT T.INHOSID,T.CURRENTINHOSMARK,T.DETAILACCOUNTID,T.LEECHDOMNO,T.ECIPENUM,T.UNITPRICE,T.AMOUNT,T.MONEY,T.DOSAGE,T.BILLOFOFFICEID,T.BILLOFDOCTORID,T.STOREROOMID,T.OCCUROFFICEID,T.OPERATEDATE,T.OPERATORID,T.LEECHDOMSTATE,T.MEDICARETYPE,T_CODEX.PRODUCTAREA,T_CODEX.LEECHDOMNAME,T_CODEX.CURRENCYNAME,T_CODEX.SPECS,T_CODEX.UNIT,T_CODEX.LEECHDOMALIAS,0 ORDERID,T_CODEX.OUTPATIENTUNIT,T_CODEX.INHOSPITALUNIT FROM H_LEAVEHOSLEECHDOM_RECORD T,(SELECT CURRENCYNAME,SPECS,UNIT,LEECHDOMALIAS,LEECHDOMDETAILNO  LEECHDOMNO, TRADENAME  LEECHDOMNAME,PRODUCTAREA,OUTPATIENTUNIT,INHOSPITALUNIT FROM T_CODEX ,T_CODEX_DETAIL WHERE T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO ) T_CODEX WHERE T.LEECHDOMNO = T_CODEX.LEECHDOMNO  AND T.LEECHDOMSTATE = 0 AND SENDLEECHDOMMARK = 0 AND T.STOREROOMID = :STOREROOMID";
				// This uses the same intState meaning as GetPatientInfoByOfficeIdPharmacyId: 0 is
				// the billing office, 1 is the billing office with no executing office, and 2 is
				// the executing office.
				switch(intState)
				{
					case 0:
						strSql+=" AND T.BILLOFOFFICEID = :OFFICEID";
						break;
					case 1:
						// OCCUROFFICEID is unqualified here; it resolves to T's column because the
						// inline view exposes no column of that name, and the same holds for
						// SENDLEECHDOMMARK above.
						strSql+=" AND T.BILLOFOFFICEID = :OFFICEID AND (OCCUROFFICEID = '' or OCCUROFFICEID is null)";
						break;
					case 2:
						strSql+=" AND T.OCCUROFFICEID = :OFFICEID";
						break;
				}
				// Parameters are added in the order their placeholders first appear: :STOREROOMID,
				// then :OFFICEID.
				qCollection.Add(":STOREROOMID", strPharmacyId);
				qCollection.Add(":OFFICEID", strOfficeId);
				data.ExecuteDataset(strSql,qCollection,rtnData);
				return rtnData;
			}
			catch(Exception myE)
			{
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}
		/// <summary>
		/// 读取病人待领药的明细帐单号（领药标记＝0（待领药））
		/// </summary>
		/// <param name="strInHosID">住院号</param>
		/// <param name="strOfficeId">开立科室</param>
		/// <param name="strPharmacyId">药房／药库</param>
		/// <param name="intState">类型</param>
		/// <returns>明细帐单列表</returns>
		public DataSet GetDetailIdByInHosIdOfficeIdPharmacyId(string strInHosID,string strOfficeId,string strPharmacyId,int intState)
		{
			try
			{
				DataSet rtnData=new DataSet();
				string strSql=string.Empty;
				QueryParameterCollection qCollection=new QueryParameterCollection(3);
				// DISTINCT returns each detail bill of a patient once, even when it holds several
				// drug lines.
				strSql="SELECT DISTINCT T.INHOSID,T.DETAILACCOUNTID,LEECHSOURCETYPE FROM H_LEAVEHOSLEECHDOM_RECORD T WHERE T.INHOSID=:INHOSID AND T.STOREROOMID = :STOREROOMID AND T.LEECHDOMSTATE = 0 AND SENDLEECHDOMMARK = 0";
				// These are the same intState cases as in the queries above; with intState 1 a
				// bill appears only if it has a line with no executing office.
				switch(intState)
				{
					case 0:
						strSql+=" AND T.BILLOFOFFICEID = :OFFICEID";
						break;
					case 1:
						strSql+=" AND T.BILLOFOFFICEID = :OFFICEID AND (OCCUROFFICEID = '' or OCCUROFFICEID is null)";
						break;
					case 2:
						strSql+=" AND T.OCCUROFFICEID = :OFFICEID";
						break;
				}
				// Parameters follow the placeholder order in the text: :INHOSID, :STOREROOMID,
				// then :OFFICEID.
				qCollection.Add(":INHOSID",strInHosID);
				qCollection.Add(":STOREROOMID", strPharmacyId);
				qCollection.Add(":OFFICEID", strOfficeId);
				data.ExecuteDataset(strSql,qCollection,rtnData);
				return rtnData;
			}
			catch(Exception myE)
			{
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}
		/// <summary>
		/// 获得领药信息
		/// </summary>
		/// <param name="inHosId">住院号</param>
		/// <param name="officeId">科室代码</param>
		/// <param name="pharmacyId">药房</param>
		/// <param name="state">状态</param>
		/// <returns></returns>
		public DataSet GetLeechdomData(string inHosId,string officeId,string pharmacyId,int state)
		{
			try
			{
				string strSql="";
				DataSet rtnData=new DataSet();
				QueryParameterCollection qCollection=new QueryParameterCollection(3);
				// This returns the same columns as GetLeeInfoByOfficeIdPharmacyId, narrowed to one
				// INHOSID, so it lists the lines with LEECHDOMSTATE 0 and SENDLEECHDOMMARK 0 of a
				// single patient for the given pharmacy and office.
				strSql="SELECT T.INHOSID,T.CURRENTINHOSMARK,T.DETAILACCOUNTID,T.LEECHDOMNO,T.ECIPENUM,T.UNITPRICE,T.AMOUNT,T.MONEY,T.DOSAGE,T.BILLOFOFFICEID,T.BILLOFDOCTORID,T.STOREROOMID,T.OCCUROFFICEID,T.OPERATEDATE,T.OPERATORID,T.LEECHDOMSTATE,T.MEDICARETYPE,T_CODEX.PRODUCTAREA,T_CODEX.LEECHDOMNAME,T_CODEX.CURRENCYNAME,T_CODEX.SPECS,T_CODEX.UNIT,T_CODEX.LEECHDOMALIAS,0  ORDERID,T_CODEX.OUTPATIENTUNIT,T_CODEX.INHOSPITALUNIT FROM H_LEAVEHOSLEECHDOM_RECORD T,(SELECT CURRENCYNAME,SPECS,UNIT,LEECHDOMALIAS,LEECHDOMDETAILNO  LEECHDOMNO, TRADENAME  LEECHDOMNAME,PRODUCTAREA,OUTPATIENTUNIT,INHOSPITALUNIT FROM T_CODEX ,T_CODEX_DETAIL WHERE T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO ) T_CODEX WHERE T.LEECHDOMNO = T_CODEX.LEECHDOMNO AND T.INHOSID=:INHOSID AND T.LEECHDOMSTATE = 0 AND SENDLEECHDOMMARK = 0 AND T.STOREROOMID = :STOREROOMID";
				// This uses the same state meaning as the other pending-dispense queries: 0, 1 or
				// 2 picks which office column is compared with :OFFICEID.
				switch(state)
				{
					case 0:
						strSql+=" AND T.BILLOFOFFICEID = :OFFICEID";
						break;
					case 1:
						strSql+=" AND T.BILLOFOFFICEID = :OFFICEID AND (T.OCCUROFFICEID = '' or T.OCCUROFFICEID is null)";
						break;
					case 2:
						strSql+=" AND T.OCCUROFFICEID = :OFFICEID";
						break;
				}
				qCollection.Add(":INHOSID",inHosId);
				qCollection.Add(":STOREROOMID", pharmacyId);
				qCollection.Add(":OFFICEID", officeId);
				data.ExecuteDataset(strSql,qCollection,rtnData);
				return rtnData;
			}
			catch(Exception myE)
			{
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}
		/// <summary>
		/// 获得药品信息
		/// </summary>
		/// <param name="inHosID">住院号</param>
		/// <param name="DetailAccountId">明细帐单顺序号</param>
		/// <returns></returns>
		public DataSet GetLeechdomDataByInHosIdDetailId(string inHosID,string DetailAccountId)
		{
			string strSql="";
			try
			{
				DataSet rtnData=new DataSet();
				// There is no pharmacy or office filter: every line of the bill with LEECHDOMSTATE
				// 0 and SENDLEECHDOMMARK 0 is returned, whichever storeroom it is on, in no set
				// order.
				strSql="SELECT T.INHOSID,T.CURRENTINHOSMARK,T.DETAILACCOUNTID,T.LEECHDOMNO,T.ECIPENUM,T.UNITPRICE,T.AMOUNT,T.MONEY,T.DOSAGE,T.BILLOFOFFICEID,T.BILLOFDOCTORID,T.STOREROOMID,T.OCCUROFFICEID,T.OPERATEDATE,T.OPERATORID,T.LEECHDOMSTATE,T.MEDICARETYPE,T_CODEX.PRODUCTAREA,T_CODEX.LEECHDOMNAME,T_CODEX.CURRENCYNAME,T_CODEX.SPECS,T_CODEX.UNIT,T_CODEX.LEECHDOMALIAS,0  ORDERID,T_CODEX.OUTPATIENTUNIT,T_CODEX.INHOSPITALUNIT FROM H_LEAVEHOSLEECHDOM_RECORD T,(SELECT CURRENCYNAME,SPECS,UNIT,LEECHDOMALIAS,LEECHDOMDETAILNO  LEECHDOMNO, TRADENAME  LEECHDOMNAME,PRODUCTAREA,OUTPATIENTUNIT,INHOSPITALUNIT FROM T_CODEX ,T_CODEX_DETAIL WHERE T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO ) T_CODEX where T.LEECHDOMNO = T_CODEX.LEECHDOMNO and T.INHOSID = :INHOSID and T.DETAILACCOUNTID = :DETAILACCOUNTID and T.LEECHDOMSTATE = 0 AND T.SENDLEECHDOMMARK = 0";
				QueryParameterCollection qCollection=new QueryParameterCollection(2);
				qCollection.Add(":INHOSID",inHosID);
				qCollection.Add(":DETAILACCOUNTID",DetailAccountId);
				data.ExecuteDataset(strSql,qCollection,rtnData);
				return rtnData;
			}
			catch(Exception myE)
			{
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}

		/// <summary>
		/// 查询出院带药信息
		/// </summary>
		/// <param name="inHosID"></param>
		/// <param name="detailAccountID"></param>
		/// <param name="leechdomState"></param>
		/// <returns></returns>
		public DataSet FindEcipeRecord(string inHosID,string detailAccountID,string leechdomState)
		{
			string strSql;
			QueryParameterCollection qCollection=null;
			// rtn is created before the try, so a failure in its constructor is not wrapped as
			// LogonException.
			LeaveHosLeechdomRecordData rtn=new LeaveHosLeechdomRecordData();
			try
			{
				// LEECHDOMSTATE is whatever the caller passes, as a string, and SENDLEECHDOMMARK
				// is not filtered; the column list leaves out SENDLEECHDOMMARK, MEDICARETYPE and
				// the three columns written only by updateEntityChangeLeechdom.
				strSql="SELECT A.INHOSID,A.CURRENTINHOSMARK,A.DETAILACCOUNTID,A.LEECHDOMNO,A.ECIPENUM,A.UNITPRICE,A.AMOUNT,A.MONEY,A.DOSAGE,A.BILLOFOFFICEID,A.BILLOFDOCTORID,A.STOREROOMID,A.OCCUROFFICEID,A.OPERATEDATE,A.OPERATORID,A.LEAVEHOSLEECHDOM,A.LEECHDOMSTATE "+
					"FROM H_LEAVEHOSLEECHDOM_RECORD A "+
					"WHERE INHOSID=:INHOSID AND DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMSTATE=:LEECHDOMSTATE";
				qCollection=new QueryParameterCollection(3);
				qCollection.Add(":INHOSID",inHosID);
				qCollection.Add(":DETAILACCOUNTID",detailAccountID);
				qCollection.Add(":LEECHDOMSTATE",leechdomState);
				data.ExecuteDataset(strSql,qCollection,rtn,"H_LEAVEHOSLEECHDOM_RECORD");
				return rtn;
			}
			catch(Exception myE)
			{
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}

		/// <summary>
		/// 查询出院带药信息
		/// </summary>
		/// <param name="inHosID"></param>
		/// <param name="detailAccountID"></param>
		/// <returns></returns>
		public DataSet FindEcipeRecord(string inHosID,string detailAccountID)
		{
			string strSql;
			QueryParameterCollection qCollection=null;
			LeaveHosLeechdomRecordData rtn=new LeaveHosLeechdomRecordData();
			try
			{
				// LEECHDOMSTATE and SENDLEECHDOMMARK are both fixed at 0 and all columns are
				// returned, unlike the three-argument overload.
				strSql="SELECT * FROM H_LEAVEHOSLEECHDOM_RECORD WHERE INHOSID=:INHOSID AND DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMSTATE = 0 AND SENDLEECHDOMMARK = 0";
				qCollection=new QueryParameterCollection(2);
				qCollection.Add(":INHOSID",inHosID);
				qCollection.Add(":DETAILACCOUNTID",detailAccountID);
				data.ExecuteDataset(strSql,qCollection,rtn,"H_LEAVEHOSLEECHDOM_RECORD");
				return rtn;
			}
			catch(Exception myE)
			{
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}

		/// <summary>
		/// 查询住院药品计价科室
		/// </summary>
		/// <param name="inHosId">住院号</param>
		/// <returns>科室名称</returns>
		public DataSet FindBillOfOfficeByInHosId(string inHosId)
		{
			try
			{
				string strSql;
				QueryParameterCollection qCollection=new QueryParameterCollection(1);
				DataSet rtnData=new DataSet();
				// The subquery takes the highest CURRENTINHOSMARK over all lines of the INHOSID,
				// whatever their state: with marks 1, 2 and 3 on record, only mark-3 lines count,
				// and if all of those are dispensed or refunded the result is empty even when
				// mark-2 lines are still pending. DISTINCT gives each office name once.
				strSql="SELECT DISTINCT T_OFFICE.OFFICE "+
					"FROM H_LEAVEHOSLEECHDOM_RECORD,T_OFFICE "+
					"WHERE H_LEAVEHOSLEECHDOM_RECORD.BILLOFOFFICEID = T_OFFICE.OFFICEID "+
					"AND LEECHDOMSTATE = 0 AND SENDLEECHDOMMARK = 0 "+
					"AND H_LEAVEHOSLEECHDOM_RECORD.INHOSID = :INHOSID AND CURRENTINHOSMARK = (SELECT MAX(CURRENTINHOSMARK) FROM H_LEAVEHOSLEECHDOM_RECORD WHERE INHOSID = :INHOSID)";
				// The :INHOSID name appears in the outer query and in the subquery but is added
				// once.
				qCollection.Add(":INHOSID", inHosId);
				data.ExecuteDataset(strSql,qCollection,rtnData);
				return rtnData;
			}
			catch(Exception myE)
			{
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}

		/// <summary>
		/// 查询住院药品计价科室
		/// </summary>
		/// <param name="inHosId">住院号</param>
		/// <returns>科室名称</returns>
		public DataSet FindOfficeByInHosId(string inHosId,int state)
		{
			try
			{
				string strSql=string.Empty;
				QueryParameterCollection qCollection=new QueryParameterCollection(1);
				DataSet rtnData=new DataSet();
				// Any state other than 0 or 1 leaves strSql empty, and the query is then run with
				// an empty command.
				if(0==state)
				{
					// Unlike FindBillOfOfficeByInHosId, no CURRENTINHOSMARK filter is applied, so
					// lines under any mark count.
					strSql="SELECT DISTINCT T_OFFICE.OFFICE "+
						"FROM H_LEAVEHOSLEECHDOM_RECORD,T_OFFICE "+
						"WHERE H_LEAVEHOSLEECHDOM_RECORD.BILLOFOFFICEID = T_OFFICE.OFFICEID "+
						"AND H_LEAVEHOSLEECHDOM_RECORD.INHOSID = :INHOSID "+
						"AND LEECHDOMSTATE = 0 AND SENDLEECHDOMMARK = 0";
				}
				if(1 == state)
				{
					// The first branch gives billing offices for lines with no executing office,
					// and the second gives executing offices. UNION ALL keeps an office that
					// appears in both branches twice.
					strSql="SELECT DISTINCT T_OFFICE.OFFICE "+
						"FROM H_LEAVEHOSLEECHDOM_RECORD,T_OFFICE"+
						"\tWHERE H_LEAVEHOSLEECHDOM_RECORD.BILLOFOFFICEID = T_OFFICE.OFFICEID"+
						" AND LEECHDOMSTATE = 0 AND SENDLEECHDOMMARK = 0 "+
						"AND H_LEAVEHOSLEECHDOM_RECORD.INHOSID = :INHOSID"+
						" AND (OCCUROFFICEID = '' or OCCUROFFICEID is null) "+
						"UNION ALL "+
						"SELECT DISTINCT T_OFFICE.OFFICE "+
						"FROM H_LEAVEHOSLEECHDOM_RECORD,T_OFFICE "+
						"WHERE H_LEAVEHOSLEECHDOM_RECORD.OCCUROFFICEID = T_OFFICE.OFFICEID"+
						" AND LEECHDOMSTATE = 0 AND SENDLEECHDOMMARK = 0 "+
						"AND H_LEAVEHOSLEECHDOM_RECORD.INHOSID = :INHOSID";
				}
				// The parameter is added whatever the state, including when strSql was left empty.
				qCollection.Add(":INHOSID", inHosId);
				data.ExecuteDataset(strSql,qCollection,rtnData);
				return rtnData;
			}
			catch(Exception myE)
			{
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}

		/// <summary>
		/// 选出中途结算的药品记录
		/// </summary>
		/// <param name="InHosID">住院号</param>
		/// <returns></returns>
		public DataSet GetMidAccountLeechdomDataByInHosID(string InHosID)
		{
			string strSql="";
			try
			{
				// Each branch inner-joins T_OFFICE on the storeroom or executing pharmacy and
				// T_CODEX through T_CODEX_DETAIL, so a line whose storeroom is not in T_OFFICE or
				// whose drug has no catalogue entry is left out.
				LeaveHosLeechdomRecordData ds = new LeaveHosLeechdomRecordData(); 
				// The first branch gives undispensed lines from this table, and the second gives
				// dispensed lines from P_LEAVEHOSSENDLEECHDOM, which is why SENDLEECHDOMMARK is
				// set to 1. Both branches return rows only when the admission has a balance record
				// with OPERATETYPE 1 and MIDACCOUNTMARK 1. Constant columns such as ECIPENUM,
				// SERIALNO and FREQ give the two branches matching shapes.
				strSql="SELECT '0' ECIPENUM,SENDLEECHDOMMARK,H_LEAVEHOSLEECHDOM_RECORD.INHOSID,H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMSTATE,H_LEAVEHOSLEECHDOM_RECORD.CURRENTINHOSMARK,H_LEAVEHOSLEECHDOM_RECORD.DETAILACCOUNTID,H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO,H_LEAVEHOSLEECHDOM_RECORD.UNITPRICE,H_LEAVEHOSLEECHDOM_RECORD.AMOUNT,H_LEAVEHOSLEECHDOM_RECORD.MONEY,H_LEAVEHOSLEECHDOM_RECORD.DOSAGE,H_LEAVEHOSLEECHDOM_RECORD.BILLOFOFFICEID,H_LEAVEHOSLEECHDOM_RECORD.OCCUROFFICEID,H_LEAVEHOSLEECHDOM_RECORD.BILLOFDOCTORID,H_LEAVEHOSLEECHDOM_RECORD.STOREROOMID,H_LEAVEHOSLEECHDOM_RECORD.LEAVEHOSLEECHDOM LEAVEHOSLEECHDOM,H_LEAVEHOSLEECHDOM_RECORD.OPERATEDATE,H_LEAVEHOSLEECHDOM_RECORD.OPERATORID,T_CODEX_DETAIL.MEDICARETYPE ,H_LEAVEHOSLEECHDOM_RECORD.LEECHSOURCETYPE,1 SERIALNO,H_LEAVEHOSLEECHDOM_RECORD.EXECTYPE,'' FREQ,1 DOSE,'' DOSEUNIT,'' MEDICINEAPPROVE,H_LEAVEHOSLEECHDOM_RECORD.NMEDICARETYPE,T_CODEX.LEECHDOMCLASS SUMMARY "+
					"FROM H_LEAVEHOSLEECHDOM_RECORD,T_CODEX,T_OFFICE,T_CODEX_DETAIL , H_BALANCE_RECORD "+
					"WHERE H_LEAVEHOSLEECHDOM_RECORD.INHOSID=:INHOSID "+
					"AND H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "+
					"AND H_LEAVEHOSLEECHDOM_RECORD.STOREROOMID=T_OFFICE.OFFICEID AND LEECHDOMSTATE = 0 and SENDLEECHDOMMARK = 0 and T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO "+
					"AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOSLEECHDOM_RECORD.INHOSID "+
					"AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOSLEECHDOM_RECORD.CURRENTINHOSMARK "+
					"AND H_BALANCE_RECORD.OPERATETYPE = 1 "+
					"AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1 "+
					"union all "+
					"SELECT '0' ECIPENUM,1 SENDLEECHDOMMARK,P_LEAVEHOSSENDLEECHDOM.INHOSID,P_LEAVEHOSSENDLEECHDOM.LEECHDOMSTATE,P_LEAVEHOSSENDLEECHDOM.CURRENTINHOSMARK,P_LEAVEHOSSENDLEECHDOM.DETAILACCOUNTID,P_LEAVEHOSSENDLEECHDOM.LEECHDOMNO,P_LEAVEHOSSENDLEECHDOM.UNITPRICE,P_LEAVEHOSSENDLEECHDOM.AMOUNT,P_LEAVEHOSSENDLEECHDOM.MONEY,P_LEAVEHOSSENDLEECHDOM.DOSAGE,P_LEAVEHOSSENDLEECHDOM.BILLOFOFFICEID,P_LEAVEHOSSENDLEECHDOM.OCCUROFFICEID,P_LEAVEHOSSENDLEECHDOM.BILLOFDOCTORID,P_LEAVEHOSSENDLEECHDOM.EXECPHARMACYID STOREROOMID,P_LEAVEHOSSENDLEECHDOM.LEAVEHOSLEECHDOM,P_LEAVEHOSSENDLEECHDOM.OPERATEDATE,P_LEAVEHOSSENDLEECHDOM.OPERATORID,T_CODEX_DETAIL.MEDICARETYPE ,P_LEAVEHOSSENDLEECHDOM.LEECHSOURCETYPE,P_LEAVEHOSSENDLEECHDOM.SERIALNO,P_LEAVEHOSSENDLEECHDOM.EXECTYPE,P_LEAVEHOSSENDLEECHDOM.FREQ,P_LEAVEHOSSENDLEECHDOM.DOSE,P_LEAVEHOSSENDLEECHDOM.DOSEUNIT,'' MEDICINEAPPROVE,'' NMEDICARETYPE,T_CODEX.LEECHDOMCLASS SUMMARY "+
					"FROM P_LEAVEHOSSENDLEECHDOM,T_CODEX,T_OFFICE,T_CODEX_DETAIL , H_BALANCE_RECORD "+
					"WHERE P_LEAVEHOSSENDLEECHDOM.INHOSID=:INHOSID "+
					"AND P_LEAVEHOSSENDLEECHDOM.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "+
					"AND P_LEAVEHOSSENDLEECHDOM.EXECPHARMACYID =T_OFFICE.OFFICEID AND LEECHDOMSTATE=1 AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO "+
					"AND H_BALANCE_RECORD.INHOSID = P_LEAVEHOSSENDLEECHDOM.INHOSID "+
					"AND H_BALANCE_RECORD.CURRENTINHOSMARK = P_LEAVEHOSSENDLEECHDOM.CURRENTINHOSMARK "+
					"AND H_BALANCE_RECORD.OPERATETYPE = 1 "+
					"AND H_BALANCE_RECORD.MIDACCOUNTMARK = 1";
				QueryParameterCollection qCollection  = new QueryParameterCollection(1);
				qCollection.Add(":INHOSID",InHosID);
				// Both branches share the one :INHOSID entry. If several matching balance records
				// exist for the same INHOSID and CURRENTINHOSMARK, each line is repeated once per
				// record, since nothing removes duplicates.
				data.ExecuteDataset(strSql,qCollection,ds,"H_LEAVEHOSLEECHDOM_RECORD");
				return ds;
			}
			catch(Exception myE)
			{
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}
		/// <summary>
		/// 更新药品状态位
		/// </summary>
		/// <param name="InHosID">住院号</param>
		/// <param name="CurrentInHosMark">住院次数</param>
		/// <param name="DetailAccountID">明细帐单顺序号</param>
		public void updateLeechdomMark(string InHosID,string CurrentInHosMark,string DetailAccountID)
		{
			string strSql;
			QueryParameterCollection qCollection=null;
			try
			{
				// Lines are moved from state 0 to state 1 only. A call where no line is still in
				// state 0 for that bill affects no row and throws.
				strSql="UPDATE H_LEAVEHOSLEECHDOM_RECORD SET LEECHDOMSTATE = 1 "+
					"WHERE INHOSID=:INHOSID AND DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMSTATE=0 AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
				qCollection=new QueryParameterCollection(3);
				qCollection.Add(":INHOSID",InHosID);
				qCollection.Add(":DETAILACCOUNTID",DetailAccountID);
				// All three values are bound as strings, including CurrentInHosMark.
				qCollection.Add(":CURRENTINHOSMARK",CurrentInHosMark);
				// rtn counts the lines moved: a bill with three state-0 lines under this mark
				// gives 3; a second call for the same bill then gives 0 and throws.
				int rtn = data.ExecuteNonQuery(strSql,qCollection);
				if(rtn==0)
				{
					throw new Sylatro.ExceptionManagement.LogonException("数据更新失败!");
				}
			}
			catch(Exception myE)
			{
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}
		/// <summary>
		/// 为打印领药数据表添加领药状态
		/// </summary>
		/// <param name="InHosID">住院号</param>
		/// <param name="CurrentInHosMark">住院次数</param>
		/// <returns>领药数据表</returns>
		public DataSet FindLeaveHosLeechdomByInHosID(string InHosID,int CurrentInHosMark)
		{
			string strSql="";
			try
			{
				// Each of the three branches inner-joins T_OFFICE on the storeroom or executing
				// pharmacy, so lines without a matching office row are left out of the result.
				DataSet ds = new DataSet();
				// There are three branches: undispensed lines here, state-1 lines in the dispensed
				// table (still labelled 未发 and reported as state 0), and state-0 lines in the
				// dispensed table, labelled 已发. The result table is named H_INHOSLEECHDOM_RECORD,
				// not the table being read.
				strSql="SELECT '未发' SENDSTATE,H_LEAVEHOSLEECHDOM_RECORD.INHOSID,H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMSTATE,H_LEAVEHOSLEECHDOM_RECORD.CURRENTINHOSMARK,H_LEAVEHOSLEECHDOM_RECORD.DETAILACCOUNTID,H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO,H_LEAVEHOSLEECHDOM_RECORD.UNITPRICE,H_LEAVEHOSLEECHDOM_RECORD.AMOUNT,H_LEAVEHOSLEECHDOM_RECORD.MONEY,H_LEAVEHOSLEECHDOM_RECORD.DOSAGE,H_LEAVEHOSLEECHDOM_RECORD.BILLOFOFFICEID,H_LEAVEHOSLEECHDOM_RECORD.BILLOFDOCTORID,H_LEAVEHOSLEECHDOM_RECORD.STOREROOMID,H_LEAVEHOSLEECHDOM_RECORD.LEAVEHOSLEECHDOM,T_CODEX_DETAIL.TRADENAME LEECHDOMNAME,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.SPECS,T_OFFICE.OFFICE,T_CODEX_DETAIL.MEDICARETYPE "+
					"FROM H_LEAVEHOSLEECHDOM_RECORD,T_CODEX,T_OFFICE,T_CODEX_DETAIL "+
					"WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK "+
					"AND H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "+
					"AND H_LEAVEHOSLEECHDOM_RECORD.STOREROOMID=T_OFFICE.OFFICEID "+
					"AND LEECHDOMSTATE = 0 and SENDLEECHDOMMARK = 0 and T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO "+
					"union all "+
					"SELECT '未发' SENDSTATE,P_LEAVEHOSSENDLEECHDOM.INHOSID,0 LEECHDOMSTATE,P_LEAVEHOSSENDLEECHDOM.CURRENTINHOSMARK,P_LEAVEHOSSENDLEECHDOM.DETAILACCOUNTID,P_LEAVEHOSSENDLEECHDOM.LEECHDOMNO,P_LEAVEHOSSENDLEECHDOM.UNITPRICE,P_LEAVEHOSSENDLEECHDOM.AMOUNT,P_LEAVEHOSSENDLEECHDOM.MONEY,P_LEAVEHOSSENDLEECHDOM.DOSAGE,P_LEAVEHOSSENDLEECHDOM.BILLOFOFFICEID,P_LEAVEHOSSENDLEECHDOM.BILLOFDOCTORID,P_LEAVEHOSSENDLEECHDOM.EXECPHARMACYID STOREROOMID,P_LEAVEHOSSENDLEECHDOM.LEAVEHOSLEECHDOM,T_CODEX_DETAIL.TRADENAME LEECHDOMNAME,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.SPECS,T_OFFICE.OFFICE,T_CODEX_DETAIL.MEDICARETYPE "+
					"FROM P_LEAVEHOSSENDLEECHDOM,T_CODEX,T_OFFICE,T_CODEX_DETAIL "+
					"WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK "+
					"AND P_LEAVEHOSSENDLEECHDOM.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "+
					"AND P_LEAVEHOSSENDLEECHDOM.EXECPHARMACYID =T_OFFICE.OFFICEID "+
					"AND LEECHDOMSTATE=1 and T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO "+
					"union all "+
					"SELECT '已发' SENDSTATE,P_LEAVEHOSSENDLEECHDOM.INHOSID,P_LEAVEHOSSENDLEECHDOM.LEECHDOMSTATE,P_LEAVEHOSSENDLEECHDOM.CURRENTINHOSMARK,P_LEAVEHOSSENDLEECHDOM.DETAILACCOUNTID,P_LEAVEHOSSENDLEECHDOM.LEECHDOMNO,P_LEAVEHOSSENDLEECHDOM.UNITPRICE,P_LEAVEHOSSENDLEECHDOM.AMOUNT,P_LEAVEHOSSENDLEECHDOM.MONEY,P_LEAVEHOSSENDLEECHDOM.DOSAGE,P_LEAVEHOSSENDLEECHDOM.BILLOFOFFICEID,P_LEAVEHOSSENDLEECHDOM.BILLOFDOCTORID,P_LEAVEHOSSENDLEECHDOM.EXECPHARMACYID STOREROOMID,P_LEAVEHOSSENDLEECHDOM.LEAVEHOSLEECHDOM,T_CODEX_DETAIL.TRADENAME LEECHDOMNAME,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.SPECS,T_OFFICE.OFFICE,T_CODEX_DETAIL.MEDICARETYPE "+
					"FROM P_LEAVEHOSSENDLEECHDOM,T_CODEX,T_OFFICE,T_CODEX_DETAIL "+
					"WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK "+
					"AND P_LEAVEHOSSENDLEECHDOM.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "+
					"AND P_LEAVEHOSSENDLEECHDOM.EXECPHARMACYID =T_OFFICE.OFFICEID "+
					"AND LEECHDOMSTATE=0 and T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO ";
				QueryParameterCollection qCollection=new QueryParameterCollection(2);
				// Each name appears once in each of the three branches and is added once here;
				// CurrentInHosMark is bound as an int.
				qCollection.Add(":INHOSID",InHosID);
				qCollection.Add(":CURRENTINHOSMARK",CurrentInHosMark);
				data.ExecuteDataset(strSql,qCollection,ds,"H_INHOSLEECHDOM_RECORD");
				return ds;
			}
			catch(Exception myE)
			{
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}

		/// <summary>
		/// 获得药品记录集
		/// </summary>
		/// <param name="InHosID">住院号</param>
		/// <param name="CurrentInHosMark">住院次数</param>
		/// <returns>药品记录集</returns>
		public DataSet  GetLeechdomDataByInHosID(string InHosID,int CurrentInHosMark)
		{
			string strSql="";
			try
			{
				LeaveHosLeechdomRecordData rtn = new LeaveHosLeechdomRecordData();
				// Only LEECHDOMSTATE 0 is filtered, so lines already dispensed from this table
				// stay in the result, with SENDLEECHDOMMARK showing which. ECIPENUM is the
				// constant '0', and MEDICARETYPE comes from the catalogue detail, not from the
				// line.
				strSql="SELECT '0' ECIPENUM,SENDLEECHDOMMARK,H_LEAVEHOSLEECHDOM_RECORD.INHOSID,H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMSTATE,H_LEAVEHOSLEECHDOM_RECORD.CURRENTINHOSMARK,H_LEAVEHOSLEECHDOM_RECORD.DETAILACCOUNTID,H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO,H_LEAVEHOSLEECHDOM_RECORD.UNITPRICE,H_LEAVEHOSLEECHDOM_RECORD.AMOUNT,H_LEAVEHOSLEECHDOM_RECORD.MONEY,H_LEAVEHOSLEECHDOM_RECORD.DOSAGE,H_LEAVEHOSLEECHDOM_RECORD.BILLOFOFFICEID,H_LEAVEHOSLEECHDOM_RECORD.OCCUROFFICEID,H_LEAVEHOSLEECHDOM_RECORD.BILLOFDOCTORID,H_LEAVEHOSLEECHDOM_RECORD.STOREROOMID,H_LEAVEHOSLEECHDOM_RECORD.LEAVEHOSLEECHDOM,H_LEAVEHOSLEECHDOM_RECORD.OPERATEDATE,H_LEAVEHOSLEECHDOM_RECORD.OPERATORID,T_CODEX_DETAIL.MEDICARETYPE ,T_CODEX.LEECHDOMCLASS,T_CODEX.CURRENCYNAME "+
					" FROM H_LEAVEHOSLEECHDOM_RECORD,T_CODEX,T_OFFICE,T_CODEX_DETAIL "+
					"WHERE H_LEAVEHOSLEECHDOM_RECORD.INHOSID=:INHOSID "+
					"AND H_LEAVEHOSLEECHDOM_RECORD.CURRENTINHOSMARK=:CURRENTINHOSMARK "+
					"AND H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "+
					"AND H_LEAVEHOSLEECHDOM_RECORD.STOREROOMID=T_OFFICE.OFFICEID AND LEECHDOMSTATE = 0 AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO ";
				QueryParameterCollection qCollection   = new QueryParameterCollection(2);
				qCollection.Add(":INHOSID",InHosID);
				qCollection.Add(":CURRENTINHOSMARK",CurrentInHosMark);
				data.ExecuteDataset(strSql,qCollection,rtn,"H_LEAVEHOSLEECHDOM_RECORD");
				return rtn;
			}
			catch(Exception myE)
			{
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}

		/// <summary>
		/// 得到药品记录信息（药品领药打印流水账）
		/// </summary>
		/// <param name="InHosID">住院号</param>
		/// <param name="CurrentInHosMark">住院次数</param>
		/// <returns>DataSet 统计数据集</returns>
		public DataSet GetLeaveHosLeechdomByInHosID(string InHosID,int CurrentInHosMark)
		{
			try
			{
				// SELFMONEY and MEDICAREMONEY in the query below are MONEY*0, so they are zero on
				// every row; a line with MONEY 25.80 gives 0 for both.
				DataSet rtnDataSet = new DataSet();
				string strSql="";
				// Unlike the other queries here, MEDICARETYPE comes from the line and is joined to
				// T_MEDICARE_CLASS, so a line whose MEDICARETYPE has no class entry is left out.
				// States 0, 1 and 2 are included, and T_CODEX.CURRENCYNAME appears twice in the
				// column list.
				strSql=" SELECT H_LEAVEHOSLEECHDOM_RECORD.INHOSID,H_LEAVEHOSLEECHDOM_RECORD.CURRENTINHOSMARK,H_LEAVEHOSLEECHDOM_RECORD.DETAILACCOUNTID,H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO, "+
					" H_LEAVEHOSLEECHDOM_RECORD.ECIPENUM,H_LEAVEHOSLEECHDOM_RECORD.UNITPRICE,H_LEAVEHOSLEECHDOM_RECORD.AMOUNT,H_LEAVEHOSLEECHDOM_RECORD.MONEY,H_LEAVEHOSLEECHDOM_RECORD.DOSAGE, "+
					" H_LEAVEHOSLEECHDOM_RECORD.BILLOFOFFICEID,H_LEAVEHOSLEECHDOM_RECORD.BILLOFDOCTORID,H_LEAVEHOSLEECHDOM_RECORD.STOREROOMID,H_LEAVEHOSLEECHDOM_RECORD.OCCUROFFICEID, "+
					" H_LEAVEHOSLEECHDOM_RECORD.OPERATEDATE,H_LEAVEHOSLEECHDOM_RECORD.OPERATORID,H_LEAVEHOSLEECHDOM_RECORD.LEAVEHOSLEECHDOM LEAVEHOSLEECHDOM,H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMSTATE,T_CODEX.CURRENCYNAME, "+
					" T_CODEX_DETAIL.UNIT,T_CODEX.CURRENCYNAME,T_CODEX_DETAIL.SPECS,T_OFFICE.OFFICE,H_LEAVEHOSLEECHDOM_RECORD.MEDICARETYPE,T_MEDICARE_CLASS.MEDICARECLASS, "+
					" H_LEAVEHOSLEECHDOM_RECORD.MONEY*0 SELFMONEY,H_LEAVEHOSLEECHDOM_RECORD.MONEY*0 MEDICAREMONEY,H_LEAVEHOSLEECHDOM_RECORD.SENDLEECHDOMMARK "+
					" FROM  H_LEAVEHOSLEECHDOM_RECORD,T_CODEX,T_OFFICE,T_CODEX_DETAIL,T_MEDICARE_CLASS "+
					" WHERE H_LEAVEHOSLEECHDOM_RECORD.INHOSID=:INHOSID AND H_LEAVEHOSLEECHDOM_RECORD.MEDICARETYPE=T_MEDICARE_CLASS.MEDICAREID "+
					" AND (LEECHDOMSTATE=0 OR LEECHDOMSTATE=1 OR LEECHDOMSTATE=2) AND H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "+
					" AND H_LEAVEHOSLEECHDOM_RECORD.STOREROOMID=T_OFFICE.OFFICEID AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO "+
					" AND H_LEAVEHOSLEECHDOM_RECORD.CURRENTINHOSMARK = :CURRENTINHOSMARK ";
				// The capacity of 1 is below the two parameters added; whether this matters
				// depends on QueryParameterCollection.
				QueryParameterCollection qCollection=new QueryParameterCollection(1);
				qCollection.Add(":INHOSID",InHosID);
				qCollection.Add(":CURRENTINHOSMARK",CurrentInHosMark);
				// The plain DataSet receives the rows under the table name H_INHOSCHARGE_DETAIL,
				// not the name of the table read.
				data.ExecuteDataset(strSql,qCollection,rtnDataSet,"H_INHOSCHARGE_DETAIL");                
				return rtnDataSet;
			}
			catch(Exception myE)
			{
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}

		/// <summary>
		/// 搜索数据库中所有对象
		/// </summary>
		/// <param name="inHosID">住院号</param>
		/// <param name="detailAccountID">明细帐单顺序号</param>
		/// <returns>数据集</returns>
		public DataSet FindAll(string inHosID,string detailAccountID)
		{
			string strSql;
			QueryParameterCollection qCollection=null;
			DataSet rtn = new DataSet();
			try
			{
				// No state, dispensing mark or CURRENTINHOSMARK filter applies: every line of the
				// bill for that INHOSID is returned.
				strSql="SELECT * FROM H_LEAVEHOSLEECHDOM_RECORD WHERE INHOSID = :INHOSID AND DETAILACCOUNTID = :DETAILACCOUNTID";
				qCollection=new QueryParameterCollection(2);
				qCollection.Add(":INHOSID",inHosID);
				qCollection.Add(":DETAILACCOUNTID",detailAccountID);
				// No table name is passed here, unlike FindAll(), and the result is a plain
				// DataSet.
				data.ExecuteDataset(strSql,qCollection,rtn);
				return rtn;
			}
			catch(Exception myE)
			{
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}
		/// <summary>
		/// 查询药品明细信息
		/// </summary>
		/// <param name="invoiceID"></param>
		/// <returns></returns>
		public DataSet FindLeechdomDetailByInvoiceID(string invoiceID)
		{
			try
			{
				// Balance records are matched with OPERATETYPE 3, where
				// GetMidAccountLeechdomDataByInHosID uses OPERATETYPE 1 with MIDACCOUNTMARK 1;
				// each line repeats once per balance record carrying this invoice for its INHOSID
				// and CURRENTINHOSMARK.
				DataSet rtnData=new DataSet();
				// The second branch binds @INVOICEID, not an Oracle-style : name. The first branch
				// takes the admission fee type for lines without an override in
				// H_DETAILCHARGEKIND, and the second uses the override, so each line appears once.
				string strSql=" SELECT H_BALANCE_RECORD.INVOICEID,H_LEAVEHOSLEECHDOM_RECORD.*,T_CODEX_DETAIL.TRADENAME,"+
					"T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_MEDICARE_CLASS.MEDICARECLASS,"+
					"H_LEAVEHOS_RECORD.FEETYPEID,S_CHARGE_KIND.CHARGEKIND,T_CODEX.LEECHDOMCLASS "+
					" FROM H_BALANCE_RECORD,H_LEAVEHOSLEECHDOM_RECORD,T_CODEX_DETAIL,T_MEDICARE_CLASS,"+
					" H_LEAVEHOS_RECORD,S_CHARGE_KIND,T_CODEX "+
					" WHERE H_BALANCE_RECORD.INVOICEID = @INVOICEID "+
					" AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOSLEECHDOM_RECORD.INHOSID "+
					" AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOSLEECHDOM_RECORD.CURRENTINHOSMARK "+
					" AND H_BALANCE_RECORD.OPERATETYPE = 3 "+
					" AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO "+
					" AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOS_RECORD.INHOSID "+
					" AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK "+
					" AND H_LEAVEHOS_RECORD.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID "+
					" AND H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "+
					" AND H_LEAVEHOSLEECHDOM_RECORD.MEDICARETYPE = T_MEDICARE_CLASS.MEDICAREID"+
					" AND H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMSTATE = 0 "+
					" AND NOT EXISTS (SELECT INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID FROM H_DETAILCHARGEKIND "+
					" WHERE H_DETAILCHARGEKIND.INHOSID = H_LEAVEHOSLEECHDOM_RECORD.INHOSID"+
					" AND H_DETAILCHARGEKIND.CURRENTINHOSMARK = H_LEAVEHOSLEECHDOM_RECORD.CURRENTINHOSMARK"+
					" AND H_DETAILCHARGEKIND.DETAILACCOUNTID = H_LEAVEHOSLEECHDOM_RECORD.DETAILACCOUNTID"+
					" AND H_DETAILCHARGEKIND.ITEMID = H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO)"+
					" UNION ALL "+
					" SELECT H_BALANCE_RECORD.INVOICEID,H_LEAVEHOSLEECHDOM_RECORD.*,T_CODEX_DETAIL.TRADENAME,"+
					"T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_MEDICARE_CLASS.MEDICARECLASS,"+
					"H_DETAILCHARGEKIND.CHARGEKINDID as FEETYPEID,S_CHARGE_KIND.CHARGEKIND,T_CODEX.LEECHDOMCLASS"+
					" FROM H_BALANCE_RECORD,H_LEAVEHOSLEECHDOM_RECORD,T_CODEX_DETAIL,T_MEDICARE_CLASS,H_DETAILCHARGEKIND,S_CHARGE_KIND,T_CODEX"+
					" WHERE H_BALANCE_RECORD.INVOICEID = @INVOICEID"+
					" AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOSLEECHDOM_RECORD.INHOSID"+
					" AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOSLEECHDOM_RECORD.CURRENTINHOSMARK"+
					" AND H_BALANCE_RECORD.OPERATETYPE = 3"+
					" AND H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMSTATE = 0"+
					" AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO"+
					" AND H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO"+
					" AND H_LEAVEHOSLEECHDOM_RECORD.MEDICARETYPE = T_MEDICARE_CLASS.MEDICAREID"+
					" AND H_DETAILCHARGEKIND.INHOSID = H_LEAVEHOSLEECHDOM_RECORD.INHOSID"+
					" AND H_DETAILCHARGEKIND.CURRENTINHOSMARK = H_LEAVEHOSLEECHDOM_RECORD.CURRENTINHOSMARK"+
					" AND H_DETAILCHARGEKIND.DETAILACCOUNTID = H_LEAVEHOSLEECHDOM_RECORD.DETAILACCOUNTID"+
					" AND H_DETAILCHARGEKIND.ITEMID = H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO"+
					" AND H_DETAILCHARGEKIND.CHARGEKINDID = S_CHARGE_KIND.CHARGEKINDID ";

				// The single @INVOICEID entry covers both uses of the name in the two branches.
				QueryParameterCollection qPC=new QueryParameterCollection(1);
				qPC.Add("@INVOICEID",invoiceID);
				data.ExecuteDataset(strSql,qPC,rtnData);
				return rtnData;
			}
			catch(Exception myE)
			{
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}


		/// <summary>
		/// 计算所有药品折扣明细总额
		/// </summary>
		/// <param name="InHosID">住院号</param>
		/// <param name="CurrentInHosMark">住院次数</param>
		/// <returns></returns>
		public decimal FindOfferMoney(string InHosID,int CurrentInHosMark)
		{
			string strSql;
			QueryParameterCollection qCollection=null;
			try
			{
				// The discount is (top retail price - charged unit price) × amount, summed over
				// every line of the stay in any state. For example, (12.50 - 10.00) × 4 = 10.00.
				// COALESCE returns 0 when no line matches, so Convert.ToDecimal never receives
				// NULL.
				strSql= " SELECT COALESCE(SUM((T_CODEX_DETAIL.TOPRETAILPRICE - H_LEAVEHOSLEECHDOM_RECORD.UNITPRICE) * H_LEAVEHOSLEECHDOM_RECORD.AMOUNT),0) "+
					" FROM H_LEAVEHOSLEECHDOM_RECORD,T_CODEX_DETAIL WHERE H_LEAVEHOSLEECHDOM_RECORD.INHOSID = :INHOSID "+
					" AND H_LEAVEHOSLEECHDOM_RECORD.CURRENTINHOSMARK = :CURRENTINHOSMARK "+
					" AND H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO ";
				// No LEECHDOMSTATE filter applies, so refunded and dispensed lines count too. A
				// line charged above TOPRETAILPRICE adds a negative term: (10.00 - 12.00) × 3 =
				// -6.00 lowers the total.
				qCollection=new QueryParameterCollection(2);
				qCollection.Add(":INHOSID",InHosID);
				qCollection.Add(":CURRENTINHOSMARK",CurrentInHosMark);
				// ExecuteScalar returns the single aggregate, which is never null because of
				// COALESCE.
				return Convert.ToDecimal(data.ExecuteScalar(strSql,qCollection));
			}
			catch(Exception myE)
			{
				throw new Sylatro.ExceptionManagement.LogonException(myE.Message,myE);
			}
		}
	}
}
