/*
 * Reads and writes the O_OPERATIONINFORM table through the IDataAccess object supplied to the
 * constructor, which every method uses, so a usable instance must be built with that constructor.
 * The three write methods take a DataSet holding an O_OPERATIONINFORM table and issue one
 * parameterised statement per row: insertEntity inserts every row, deleteEntity deletes every row
 * by OPERATIONINFORMNO, and updateEntity sends an INSERT, DELETE or UPDATE for each changed row
 * according to its RowState. The query methods build SELECT text, bind at most one parameter, and
 * return a DataSet filled by data.ExecuteDataset. Many of them filter on STATE = 0 and on one
 * EXAMSTATE value; UpdateExamstate sets EXAMSTATE to 2, which moves a row from one of those result
 * sets into another. Nearly every failure is rethrown as a LogonException carrying the original
 * message and inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Data; 

namespace EntityDAO.His.Operation
{
	/// <summary>
	/// OperationInformDAO描述：O_OPERATIONINFORM表数据
	/// </summary>
	public class OperationInformDAO : IEntityDAO{
		#region IEntityDAO 成员

		/// <summary>
		/// Data access object shared by every method in this class. It is set only by the
		/// constructor that takes an argument; with the parameterless constructor it stays null,
		/// and each call then fails on its first use of data and surfaces as a wrapped exception.
		/// </summary>
		private IDataAccess data;
		/// <summary>
		/// Leaves data unset; an instance built this way cannot run any of the statements below
		/// until it is given an IDataAccess some other way.
		/// </summary>
		public OperationInformDAO()
        {
            
        }
		/// <summary>
		/// Stores the caller's IDataAccess. No null check is made here, so a null argument shows up
		/// only when a method first calls data.
		/// </summary>
		public OperationInformDAO(IDataAccess data)
		{
			this.data = data;
		}

		#region 插入数据
		/// <summary>
		/// Inserts every row of entityData.Tables["O_OPERATIONINFORM"], whatever its RowState, one
		/// statement per row in table order. The table must exist under exactly that name;
		/// otherwise Tables[...] yields null, reading Rows throws, and the catch below turns that
		/// into a LogonException.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				// Lists the same 33 columns, in the same order, as the Added branch of
				// updateEntity and as the two FindByPrimaryKey selects. A column added to the
				// table has to be added to all of these and to both parameter lists to stay
				// consistent.
				sqlStruct.SqlString = "INSERT INTO O_OPERATIONINFORM (REGISTERLOCUS,DIAGNOSEID,OPERATIONNAMEID,OPERATIONDOCTORID,OPERATIONINFORMNO,OPERATIONNO,OFFICEID,SICKROOM,BEDID,CLINICID,INHOSID,PATIENTNAME,AGE,SEX,XRAYNO,OCCUPATION,NARCOSISDOCTOR,NARCOSISDOCTOR2,OPERATEDTIME,ASSISTANT1,ASSISTANT2,WASHNURSE,WASHNURSE2,NARCOSISTYPE,ATTENDINGDOCTORID,PROPOSERID,EXAMSTATE,OPERATIONOFFICEID,APPLYTIME,EXAMERID,EXAMTIME,STATE,REMARK) values (@REGISTERLOCUS,@DIAGNOSEID,@OPERATIONNAMEID,@OPERATIONDOCTORID,@OPERATIONINFORMNO,@OPERATIONNO,@OFFICEID,@SICKROOM,@BEDID,@CLINICID,@INHOSID,@PATIENTNAME,@AGE,@SEX,@XRAYNO,@OCCUPATION,@NARCOSISDOCTOR,@NARCOSISDOCTOR2,@OPERATEDTIME,@ASSISTANT1,@ASSISTANT2,@WASHNURSE,@WASHNURSE2,@NARCOSISTYPE,@ATTENDINGDOCTORID,@PROPOSERID,@EXAMSTATE,@OPERATIONOFFICEID,@APPLYTIME,@EXAMERID,@EXAMTIME,@STATE,@REMARK)";
				// Each pair names a SQL parameter and the DataRow column of the same name; the row
				// is handed with this list to data.ExecuteNonQuery. The statement object is built
				// once and reused for every row because neither the SQL nor the list changes
				// between rows.
				sqlStruct.ParamFields = new ParamField[] {new ParamField("@REGISTERLOCUS", "REGISTERLOCUS"),
															 new ParamField("@DIAGNOSEID", "DIAGNOSEID"),
															 new ParamField("@OPERATIONNAMEID", "OPERATIONNAMEID"),
															 new ParamField("@OPERATIONDOCTORID", "OPERATIONDOCTORID"),
															 new ParamField("@OPERATIONINFORMNO", "OPERATIONINFORMNO"),
															 new ParamField("@OPERATIONNO", "OPERATIONNO"),
															 new ParamField("@OFFICEID", "OFFICEID"),
															 new ParamField("@SICKROOM", "SICKROOM"),
															 new ParamField("@BEDID", "BEDID"),
															 new ParamField("@CLINICID", "CLINICID"),
															 new ParamField("@INHOSID", "INHOSID"),
															 new ParamField("@PATIENTNAME", "PATIENTNAME"),
															 new ParamField("@AGE", "AGE"),
															 new ParamField("@SEX", "SEX"),
															 new ParamField("@XRAYNO", "XRAYNO"),
															 new ParamField("@OCCUPATION", "OCCUPATION"),
															 new ParamField("@NARCOSISDOCTOR", "NARCOSISDOCTOR"),
															 new ParamField("@NARCOSISDOCTOR2", "NARCOSISDOCTOR2"),
															 new ParamField("@OPERATEDTIME", "OPERATEDTIME"),
															 new ParamField("@ASSISTANT1", "ASSISTANT1"),
															 new ParamField("@ASSISTANT2", "ASSISTANT2"),
															 new ParamField("@WASHNURSE", "WASHNURSE"),
															 new ParamField("@WASHNURSE2", "WASHNURSE2"),
															 new ParamField("@NARCOSISTYPE", "NARCOSISTYPE"),
															 new ParamField("@ATTENDINGDOCTORID", "ATTENDINGDOCTORID"),
															 new ParamField("@PROPOSERID", "PROPOSERID"),
															 new ParamField("@EXAMSTATE", "EXAMSTATE"),
															 new ParamField("@OPERATIONOFFICEID", "OPERATIONOFFICEID"),
															 new ParamField("@APPLYTIME", "APPLYTIME"),
															 new ParamField("@EXAMERID", "EXAMERID"),
															 new ParamField("@EXAMTIME", "EXAMTIME"),
															 new ParamField("@STATE", "STATE"),
															 new ParamField("@REMARK", "REMARK")};
				int iRows =0;
				// An empty table runs no statement and returns quietly. A failure stops the loop
				// at that row, so rows before it have already had their INSERT issued.
				foreach(DataRow row in entityData.Tables["O_OPERATIONINFORM"].Rows)
				{
					iRows = data.ExecuteNonQuery(row, sqlStruct);
					// A count of 0 is treated as a failed insert and stops the loop with the
					// Chinese message; that LogonException is itself caught just below and wrapped
					// once more.
					if(iRows==0)
					{
						throw new LogonException("记录没有新增成功！");
					}
				}
			}   
			catch(Exception ex)
			{
				// Catches everything, including the LogonException thrown inside the loop, and
				// rethrows a new LogonException with the same message and the caught exception as
				// its inner exception. A caller therefore sees one exception type from this
				// method.
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
		#region 更新数据	
		/// <summary>
		/// Writes back only the rows a caller has changed since the DataSet was last accepted. Each
		/// changed row is matched on RowState: Added rows get the full INSERT, Deleted rows a
		/// DELETE by OPERATIONINFORMNO, and Modified rows an UPDATE keyed by OPERATIONINFORMNO.
		/// Unchanged rows do not appear in GetChanges, so they are never sent. The caller's DataSet
		/// is not accepted here; its row states stay as they were.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				// GetChanges returns a copy that holds only Added, Modified and Deleted rows, so
				// the caller's DataSet keeps its own row states. When nothing has changed,
				// GetChanges returns null and nothing is written.
				if (entityData.GetChanges() == null) return;
				// Loops over a second GetChanges copy, so RejectChanges on a row below acts on the
				// copy and leaves the caller's row marked Deleted. If the changes contain no
				// O_OPERATIONINFORM table, Tables[...] yields null and the loop throws into the
				// catch.
				foreach(DataRow row in entityData.GetChanges().Tables["O_OPERATIONINFORM"].Rows)
				{  
					// Only these three states get a case; any other state matches no case and the
					// row is passed over without a statement.
					switch (row.RowState)
					{
						case DataRowState.Added :
							// Same SQL and the same 33 parameter pairs as insertEntity, so an
							// Added row is inserted exactly as insertEntity would insert it. Both
							// SqlString and ParamFields are reassigned in every case, so a
							// statement left over from the previous row is never reused by
							// mistake.
							sqlStruct.SqlString = "INSERT INTO O_OPERATIONINFORM (REGISTERLOCUS,DIAGNOSEID,OPERATIONNAMEID,OPERATIONDOCTORID,OPERATIONINFORMNO,OPERATIONNO,OFFICEID,SICKROOM,BEDID,CLINICID,INHOSID,PATIENTNAME,AGE,SEX,XRAYNO,OCCUPATION,NARCOSISDOCTOR,NARCOSISDOCTOR2,OPERATEDTIME,ASSISTANT1,ASSISTANT2,WASHNURSE,WASHNURSE2,NARCOSISTYPE,ATTENDINGDOCTORID,PROPOSERID,EXAMSTATE,OPERATIONOFFICEID,APPLYTIME,EXAMERID,EXAMTIME,STATE,REMARK) values (@REGISTERLOCUS,@DIAGNOSEID,@OPERATIONNAMEID,@OPERATIONDOCTORID,@OPERATIONINFORMNO,@OPERATIONNO,@OFFICEID,@SICKROOM,@BEDID,@CLINICID,@INHOSID,@PATIENTNAME,@AGE,@SEX,@XRAYNO,@OCCUPATION,@NARCOSISDOCTOR,@NARCOSISDOCTOR2,@OPERATEDTIME,@ASSISTANT1,@ASSISTANT2,@WASHNURSE,@WASHNURSE2,@NARCOSISTYPE,@ATTENDINGDOCTORID,@PROPOSERID,@EXAMSTATE,@OPERATIONOFFICEID,@APPLYTIME,@EXAMERID,@EXAMTIME,@STATE,@REMARK)";
							sqlStruct.ParamFields = new ParamField[] {new ParamField("@REGISTERLOCUS", "REGISTERLOCUS"),
                                                                        new ParamField("@DIAGNOSEID", "DIAGNOSEID"),
                                                                        new ParamField("@OPERATIONNAMEID", "OPERATIONNAMEID"),
                                                                        new ParamField("@OPERATIONDOCTORID", "OPERATIONDOCTORID"),
                                                                        new ParamField("@OPERATIONINFORMNO", "OPERATIONINFORMNO"),
                                                                        new ParamField("@OPERATIONNO", "OPERATIONNO"),
                                                                        new ParamField("@OFFICEID", "OFFICEID"),
                                                                        new ParamField("@SICKROOM", "SICKROOM"),
                                                                        new ParamField("@BEDID", "BEDID"),
                                                                        new ParamField("@CLINICID", "CLINICID"),
                                                                        new ParamField("@INHOSID", "INHOSID"),
                                                                        new ParamField("@PATIENTNAME", "PATIENTNAME"),
                                                                        new ParamField("@AGE", "AGE"),
                                                                        new ParamField("@SEX", "SEX"),
                                                                        new ParamField("@XRAYNO", "XRAYNO"),
                                                                        new ParamField("@OCCUPATION", "OCCUPATION"),
                                                                        new ParamField("@NARCOSISDOCTOR", "NARCOSISDOCTOR"),
                                                                        new ParamField("@NARCOSISDOCTOR2", "NARCOSISDOCTOR2"),
                                                                        new ParamField("@OPERATEDTIME", "OPERATEDTIME"),
                                                                        new ParamField("@ASSISTANT1", "ASSISTANT1"),
                                                                        new ParamField("@ASSISTANT2", "ASSISTANT2"),
                                                                        new ParamField("@WASHNURSE", "WASHNURSE"),
                                                                        new ParamField("@WASHNURSE2", "WASHNURSE2"),
                                                                        new ParamField("@NARCOSISTYPE", "NARCOSISTYPE"),
                                                                        new ParamField("@ATTENDINGDOCTORID", "ATTENDINGDOCTORID"),
                                                                        new ParamField("@PROPOSERID", "PROPOSERID"),
                                                                        new ParamField("@EXAMSTATE", "EXAMSTATE"),
                                                                        new ParamField("@OPERATIONOFFICEID", "OPERATIONOFFICEID"),
                                                                        new ParamField("@APPLYTIME", "APPLYTIME"),
                                                                        new ParamField("@EXAMERID", "EXAMERID"),
                                                                        new ParamField("@EXAMTIME", "EXAMTIME"),
                                                                        new ParamField("@STATE", "STATE"),
                                                                        new ParamField("@REMARK", "REMARK")};
							// iRows is declared inside this case but, by C# scoping rules, belongs
							// to the whole switch block; the Modified case assigns it before
							// reading it. Moving this declaration into braces would stop the
							// Modified case from compiling.
							int iRows = data.ExecuteNonQuery(row, sqlStruct);
							if(iRows==0)
							{
								throw new LogonException("记录没有新增成功！");
							}
							break;
						case DataRowState.Deleted :
							// A delete needs only the key, so the parameter list is cut down to
							// OPERATIONINFORMNO.
							sqlStruct.SqlString = "DELETE FROM O_OPERATIONINFORM WHERE OPERATIONINFORMNO=@OPERATIONINFORMNO";
							sqlStruct.ParamFields = new ParamField[] {new ParamField("@OPERATIONINFORMNO", "OPERATIONINFORMNO")};
							// A Deleted DataRow does not let its current values be read.
							// RejectChanges puts this copy back to Unchanged with its original
							// values, so the key column can be read when the parameters are bound.
							// Because it acts on the GetChanges copy, the caller's row remains
							// Deleted.
							row.RejectChanges();
							// A separate local, iRow, holds this count; a 0 count means no row
							// with that key was found and is reported as a failed delete.
							int iRow = data.ExecuteNonQuery(row, sqlStruct);
							if(iRow==0)
							{
								throw new LogonException("记录没有删除成功！");
							}
							break;
						case DataRowState.Modified :
							// OPERATIONINFORMNO appears only in the WHERE clause, so this
							// statement never changes a row's key; all 32 other columns are
							// overwritten from the row's current values.
							sqlStruct.SqlString = "UPDATE O_OPERATIONINFORM SET REGISTERLOCUS=@REGISTERLOCUS,DIAGNOSEID=@DIAGNOSEID,OPERATIONNAMEID=@OPERATIONNAMEID,OPERATIONDOCTORID=@OPERATIONDOCTORID,OPERATIONNO=@OPERATIONNO,OFFICEID=@OFFICEID,SICKROOM=@SICKROOM,BEDID=@BEDID,CLINICID=@CLINICID,INHOSID=@INHOSID,PATIENTNAME=@PATIENTNAME,AGE=@AGE,SEX=@SEX,XRAYNO=@XRAYNO,OCCUPATION=@OCCUPATION,NARCOSISDOCTOR=@NARCOSISDOCTOR,NARCOSISDOCTOR2=@NARCOSISDOCTOR2,OPERATEDTIME=@OPERATEDTIME,ASSISTANT1=@ASSISTANT1,ASSISTANT2=@ASSISTANT2,WASHNURSE=@WASHNURSE,WASHNURSE2=@WASHNURSE2,NARCOSISTYPE=@NARCOSISTYPE,ATTENDINGDOCTORID=@ATTENDINGDOCTORID,PROPOSERID=@PROPOSERID,EXAMSTATE=@EXAMSTATE,OPERATIONOFFICEID=@OPERATIONOFFICEID,APPLYTIME=@APPLYTIME,EXAMERID=@EXAMERID,EXAMTIME=@EXAMTIME,STATE=@STATE,REMARK=@REMARK WHERE OPERATIONINFORMNO=@OPERATIONINFORMNO";
							// This list holds 33 pairs like the insert list: every SET column plus
							// OPERATIONINFORMNO for the WHERE clause. Here the key pair sits
							// before the REMARK pair rather than in the order the SQL names them.
							sqlStruct.ParamFields = new ParamField[] {new ParamField("@REGISTERLOCUS", "REGISTERLOCUS"),
                                                                        new ParamField("@DIAGNOSEID", "DIAGNOSEID"),
                                                                        new ParamField("@OPERATIONNAMEID", "OPERATIONNAMEID"),
                                                                        new ParamField("@OPERATIONDOCTORID", "OPERATIONDOCTORID"),
                                                                         new ParamField("@OPERATIONNO", "OPERATIONNO"),
                                                                        new ParamField("@OFFICEID", "OFFICEID"),
                                                                        new ParamField("@SICKROOM", "SICKROOM"),
                                                                        new ParamField("@BEDID", "BEDID"),
                                                                        new ParamField("@CLINICID", "CLINICID"),
                                                                        new ParamField("@INHOSID", "INHOSID"),
                                                                        new ParamField("@PATIENTNAME", "PATIENTNAME"),
                                                                        new ParamField("@AGE", "AGE"),
                                                                        new ParamField("@SEX", "SEX"),
                                                                        new ParamField("@XRAYNO", "XRAYNO"),
                                                                        new ParamField("@OCCUPATION", "OCCUPATION"),
                                                                        new ParamField("@NARCOSISDOCTOR", "NARCOSISDOCTOR"),
                                                                        new ParamField("@NARCOSISDOCTOR2", "NARCOSISDOCTOR2"),
                                                                        new ParamField("@OPERATEDTIME", "OPERATEDTIME"),
                                                                        new ParamField("@ASSISTANT1", "ASSISTANT1"),
                                                                        new ParamField("@ASSISTANT2", "ASSISTANT2"),
                                                                        new ParamField("@WASHNURSE", "WASHNURSE"),
                                                                        new ParamField("@WASHNURSE2", "WASHNURSE2"),
                                                                        new ParamField("@NARCOSISTYPE", "NARCOSISTYPE"),
                                                                        new ParamField("@ATTENDINGDOCTORID", "ATTENDINGDOCTORID"),
                                                                        new ParamField("@PROPOSERID", "PROPOSERID"),
                                                                        new ParamField("@EXAMSTATE", "EXAMSTATE"),
                                                                        new ParamField("@OPERATIONOFFICEID", "OPERATIONOFFICEID"),
                                                                        new ParamField("@APPLYTIME", "APPLYTIME"),
                                                                        new ParamField("@EXAMERID", "EXAMERID"),
                                                                        new ParamField("@EXAMTIME", "EXAMTIME"),
                                                                        new ParamField("@STATE", "STATE"),
																		new ParamField("@OPERATIONINFORMNO", "OPERATIONINFORMNO"),
																		new ParamField("@REMARK", "REMARK")};

							// Reuses the iRows variable declared in the Added case. A count of 0
							// means no stored row had this key, for example because another user
							// deleted it, and stops the remaining rows with a LogonException.
							iRows = data.ExecuteNonQuery(row, sqlStruct);
							if(iRows==0)
							{
								throw new LogonException("记录没有更新成功！");
							}
							break;
					}
				}
			}
			catch(Exception ex)
			{
				// Same wrapping as insertEntity: every failure, including the three "not
				// successful" cases above, leaves as a LogonException with the caught exception as
				// inner. Statements already sent for earlier rows are not undone by anything in
				// this method.
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
		#region 删除数据
		/// <summary>
		/// Issues one DELETE per row of the O_OPERATIONINFORM table, regardless of RowState, using
		/// each row's OPERATIONINFORMNO. The first key that matches no stored row throws, and rows
		/// after it are not processed.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				// The statement and its single parameter are fixed, so they are built once outside
				// the loop.
				sqlStruct.SqlString = "DELETE FROM O_OPERATIONINFORM WHERE OPERATIONINFORMNO=@OPERATIONINFORMNO";
				sqlStruct.ParamFields = new ParamField[] {new ParamField("@OPERATIONINFORMNO", "OPERATIONINFORMNO")};
				int iRows;
				foreach(DataRow row in entityData.Tables["O_OPERATIONINFORM"].Rows)
				{
					iRows = data.ExecuteNonQuery(row, sqlStruct);
					if(iRows==0)
					{
						throw new LogonException("记录没有删除成功！");
					}
				}
			}   
			catch(Exception ex)
			{
				// Wraps any failure, including the zero-count case, in a new LogonException that
				// keeps the original as inner exception.
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
		#region 通过主键查询数据
		/// <summary>
		/// Reads the row whose OPERATIONINFORMNO equals strKeyValue into a new OperationInformData.
		/// When nothing matches, the returned set simply has no rows in that table; no exception is
		/// raised for a missing key.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{                                        
				SqlStruct sqlStruct = new SqlStruct();
				string strSQL = "";
				QueryParameterCollection parameters = null;
				EntityData.His.Operation.OperationInformData OperationInformData = new EntityData.His.Operation.OperationInformData();
				// Names the same 33 columns the insert writes, with no join, so the result has
				// none of the display-name columns the joined queries below add.
				strSQL = "SELECT O_OPERATIONINFORM.REGISTERLOCUS,O_OPERATIONINFORM.DIAGNOSEID,O_OPERATIONINFORM.OPERATIONNAMEID,O_OPERATIONINFORM.OPERATIONDOCTORID,O_OPERATIONINFORM.OPERATIONINFORMNO,O_OPERATIONINFORM.OPERATIONNO,O_OPERATIONINFORM.OFFICEID,O_OPERATIONINFORM.SICKROOM,O_OPERATIONINFORM.BEDID,O_OPERATIONINFORM.CLINICID,O_OPERATIONINFORM.INHOSID,O_OPERATIONINFORM.PATIENTNAME,O_OPERATIONINFORM.AGE,O_OPERATIONINFORM.SEX,O_OPERATIONINFORM.XRAYNO,O_OPERATIONINFORM.OCCUPATION,O_OPERATIONINFORM.NARCOSISDOCTOR,O_OPERATIONINFORM.NARCOSISDOCTOR2,O_OPERATIONINFORM.OPERATEDTIME,O_OPERATIONINFORM.ASSISTANT1,O_OPERATIONINFORM.ASSISTANT2,O_OPERATIONINFORM.WASHNURSE,O_OPERATIONINFORM.WASHNURSE2,O_OPERATIONINFORM.NARCOSISTYPE,O_OPERATIONINFORM.ATTENDINGDOCTORID,O_OPERATIONINFORM.PROPOSERID,O_OPERATIONINFORM.EXAMSTATE,O_OPERATIONINFORM.OPERATIONOFFICEID,O_OPERATIONINFORM.APPLYTIME,O_OPERATIONINFORM.EXAMERID,O_OPERATIONINFORM.EXAMTIME,O_OPERATIONINFORM.STATE,O_OPERATIONINFORM.REMARK from O_OPERATIONINFORM WHERE OPERATIONINFORMNO=@OPERATIONINFORMNO";
				parameters = new QueryParameterCollection(1);
				// The key is bound as a parameter rather than concatenated into the SQL text, so
				// its value never changes the statement itself.
				parameters.Add("@OPERATIONINFORMNO",strKeyValue);
				data.ExecuteDataset(strSQL,parameters,OperationInformData,"O_OPERATIONINFORM");
				return OperationInformData;
			}   
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Same query as the overload above, keyed by the first element of KeyValue. Any further
		/// elements are ignored; an empty list makes KeyValue[0] throw, which comes back as a
		/// LogonException.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{                                        
				SqlStruct sqlStruct = new SqlStruct();
				string strSQL = "";
				QueryParameterCollection parameters = null;
				EntityData.His.Operation.OperationInformData OperationInformData = new EntityData.His.Operation.OperationInformData();
				strSQL = "SELECT O_OPERATIONINFORM.REGISTERLOCUS,O_OPERATIONINFORM.DIAGNOSEID,O_OPERATIONINFORM.OPERATIONNAMEID,O_OPERATIONINFORM.OPERATIONDOCTORID,O_OPERATIONINFORM.OPERATIONINFORMNO,O_OPERATIONINFORM.OPERATIONNO,O_OPERATIONINFORM.OFFICEID,O_OPERATIONINFORM.SICKROOM,O_OPERATIONINFORM.BEDID,O_OPERATIONINFORM.CLINICID,O_OPERATIONINFORM.INHOSID,O_OPERATIONINFORM.PATIENTNAME,O_OPERATIONINFORM.AGE,O_OPERATIONINFORM.SEX,O_OPERATIONINFORM.XRAYNO,O_OPERATIONINFORM.OCCUPATION,O_OPERATIONINFORM.NARCOSISDOCTOR,O_OPERATIONINFORM.NARCOSISDOCTOR2,O_OPERATIONINFORM.OPERATEDTIME,O_OPERATIONINFORM.ASSISTANT1,O_OPERATIONINFORM.ASSISTANT2,O_OPERATIONINFORM.WASHNURSE,O_OPERATIONINFORM.WASHNURSE2,O_OPERATIONINFORM.NARCOSISTYPE,O_OPERATIONINFORM.ATTENDINGDOCTORID,O_OPERATIONINFORM.PROPOSERID,O_OPERATIONINFORM.EXAMSTATE,O_OPERATIONINFORM.OPERATIONOFFICEID,O_OPERATIONINFORM.APPLYTIME,O_OPERATIONINFORM.EXAMERID,O_OPERATIONINFORM.EXAMTIME,O_OPERATIONINFORM.STATE,O_OPERATIONINFORM.REMARK from O_OPERATIONINFORM WHERE OPERATIONINFORMNO=@OPERATIONINFORMNO";
				parameters = new QueryParameterCollection(1);
				parameters.Add("@OPERATIONINFORMNO",KeyValue[0]);
				data.ExecuteDataset(strSQL,parameters,OperationInformData,"O_OPERATIONINFORM");
				return OperationInformData;
			}   
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
		#region 查询表中所有数据
		/// <summary>
		/// Returns every O_OPERATIONINFORM row with STATE = 0 and EXAMSTATE = 0, each extended with
		/// display names from the lookup tables, ordered by OPERATIONNO.
		/// </summary>
		public DataSet FindAll()
		{
			try
			{
				// The comma-separated FROM list with equality conditions is an inner join. A row
				// whose DIAGNOSEID, OFFICEID, PROPOSERID, OPERATIONOFFICEID, OPERATIONNAMEID,
				// ATTENDINGDOCTORID or OPERATIONDOCTORID has no match in its lookup table is left
				// out, as is one where any of those is NULL. T_USERS appears twice (T6, T7) and
				// T_OFFICE twice (T2, T8) so that two different ids from the same table can each
				// get their own name column.
				string strSql =
                    " SELECT O_OPERATIONINFORM.* ,T4.SICKNESSNAME AS DIAGNOSE, " +
                    " T2.OFFICE AS OPERATIONOFFICE,T5.OPERATIONS AS OPERATIONNAME, " +
                    " T6.USERNAME AS ATTENDINGDOCTOR,T7.USERNAME AS OPERATIONDOCTOR, " +
                    " T8.OFFICE AS OFFICE,T9.OPERATORNAME AS PROPOSER " +
                    " FROM O_OPERATIONINFORM,S_SICKNESSCODE T4, " +
                    " T_OFFICE T2,C_OPSCODE T5 ,T_USERS T6,T_USERS T7,T_OFFICE T8,T_OPERATOR T9 " +
                    " WHERE O_OPERATIONINFORM.DIAGNOSEID = T4.SICKNESSID " +
                    " AND O_OPERATIONINFORM.OFFICEID = T8.OFFICEID " +
                    " AND O_OPERATIONINFORM.PROPOSERID = T9.OPERATORID " +
                    " AND O_OPERATIONINFORM.OPERATIONOFFICEID = T2.OFFICEID " +
                    " AND O_OPERATIONINFORM.OPERATIONNAMEID = T5.OPSID " +
                    " AND O_OPERATIONINFORM.ATTENDINGDOCTORID = T6.USERID " +
                    " AND O_OPERATIONINFORM.OPERATIONDOCTORID = T7.USERID " +
                    " AND O_OPERATIONINFORM.STATE = 0 AND O_OPERATIONINFORM.EXAMSTATE = 0 " +
                    " ORDER BY O_OPERATIONINFORM.OPERATIONNO ";
				EntityData.His.Operation.OperationInformData OperationInformData=new EntityData.His.Operation.OperationInformData();
				data.ExecuteDataset(strSql,OperationInformData,"O_OPERATIONINFORM");
				return OperationInformData;
			}
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Same joined columns as FindAll, but the EXAMSTATE test is != 1 instead of = 0.
        /// </summary>
        public DataSet FindAllButEXAMSTATE()
        {
            try
            {
                // With EXAMSTATE != 1, a row with EXAMSTATE 0 or 2 is returned and one with 1 is
                // not. A row whose EXAMSTATE is NULL is also excluded, because a comparison with
                // NULL is never true in SQL. STATE and EXAMSTATE are written here without a table
                // prefix, unlike in FindAll.
                string strSql =
                    " SELECT O_OPERATIONINFORM.* ,T4.SICKNESSNAME AS DIAGNOSE, " +
                    " T2.OFFICE AS OPERATIONOFFICE,T5.OPERATIONS AS OPERATIONNAME, " +
                    " T6.USERNAME AS ATTENDINGDOCTOR,T7.USERNAME AS OPERATIONDOCTOR, " +
                    " T8.OFFICE AS OFFICE,T9.OPERATORNAME AS PROPOSER " +
                    " FROM O_OPERATIONINFORM,S_SICKNESSCODE T4, " +
                    " T_OFFICE T2,C_OPSCODE T5 ,T_USERS T6,T_USERS T7,T_OFFICE T8,T_OPERATOR T9 " +
                    " WHERE O_OPERATIONINFORM.DIAGNOSEID = T4.SICKNESSID " +
                    " AND O_OPERATIONINFORM.PROPOSERID = T9.OPERATORID " +
                    " AND O_OPERATIONINFORM.OFFICEID = T8.OFFICEID " +
                    " AND O_OPERATIONINFORM.OPERATIONOFFICEID = T2.OFFICEID " +
                    " AND O_OPERATIONINFORM.OPERATIONNAMEID = T5.OPSID " +
                    " AND O_OPERATIONINFORM.ATTENDINGDOCTORID = T6.USERID " +
                    " AND O_OPERATIONINFORM.OPERATIONDOCTORID = T7.USERID " +
                    " AND STATE = 0 AND EXAMSTATE != 1 " +
                    " ORDER BY O_OPERATIONINFORM.OPERATIONNO ";

                EntityData.His.Operation.OperationInformData OperationInformData = new EntityData.His.Operation.OperationInformData();
                data.ExecuteDataset(strSql, OperationInformData, "O_OPERATIONINFORM");
                return OperationInformData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		#endregion

		/// <summary>
		/// Returns every O_OPERATIONINFORM column for every row, with no STATE or EXAMSTATE filter
		/// and no join, sorted by OPERATIONNO.
		/// </summary>
		public DataSet FindAllByOperationNO(string OperationNO)
		{
			try
			{
				string strSql = "SELECT * FROM O_OPERATIONINFORM ORDER BY OPERATIONNO";
				EntityData.His.Operation.OperationInformData OperationInformData=new EntityData.His.Operation.OperationInformData();
				data.ExecuteDataset(strSql,OperationInformData,"O_OPERATIONINFORM");
				return OperationInformData;
			}
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Returns every row whose OPERATIONNO equals the argument, in any STATE or EXAMSTATE, with
		/// only this table's own columns.
		/// </summary>
		public DataSet FindOneByOperationNO(object OperationNO)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSQL = "";
				QueryParameterCollection parameters = null;
				EntityData.His.Operation.OperationInformData OperationInformData = new EntityData.His.Operation.OperationInformData();
				strSQL = "select * from O_OPERATIONINFORM where OPERATIONNO =@OPERATIONNO";
				parameters = new QueryParameterCollection(1);
				parameters.Add("@OPERATIONNO",OperationNO);
				data.ExecuteDataset(strSQL,parameters,OperationInformData,"O_OPERATIONINFORM");
				return OperationInformData;
			}   
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		public DataSet FindOneByOperationNOnormal(object OperationNO)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSQL = "";
				QueryParameterCollection parameters = null;
				DataSet OperationInformData = new DataSet();
				// Adds EXAMSTATE = 0 and STATE = 0 to the FindOneByOperationNO match, so a row
				// with that OPERATIONNO that has moved to any other state yields an empty result.
				// The result is an untyped DataSet rather than OperationInformData.
				strSQL = "SELECT * FROM O_OPERATIONINFORM WHERE OPERATIONNO = @OPERATIONNO AND EXAMSTATE =0 AND STATE = 0 ";//加入SATAE=0的判断条件
				parameters = new QueryParameterCollection(1);
				parameters.Add("@OPERATIONNO",OperationNO);
				data.ExecuteDataset(strSQL,parameters,OperationInformData,"O_OPERATIONINFORM");
				return OperationInformData;
			}   
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 查询所有申请过病人的科室
		/// </summary>
		public DataSet FindOfficeInOperationInform()
		{
			try
			{
				// DISTINCT collapses each office to one row, even when several O_OPERATIONINFORM
				// rows with STATE = 0 and EXAMSTATE = 0 share it. The inner join to T_OFFICE adds
				// the office name and drops offices that have no T_OFFICE entry.
				string strSql = " SELECT DISTINCT O_OPERATIONINFORM.OFFICEID,t1.office FROM O_OPERATIONINFORM,T_OFFICE t1 WHERE O_OPERATIONINFORM.OFFICEID = t1.OFFICEID and O_OPERATIONINFORM.STATE = 0 and O_OPERATIONINFORM.EXAMSTATE =0 ORDER BY O_OPERATIONINFORM.OFFICEID";
				DataSet OperationInformData=new DataSet();
				data.ExecuteDataset(strSql,OperationInformData,"O_OPERATIONINFORM");
				return OperationInformData;
			}
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 查询所有申请过病人的科室
		/// </summary>
		public DataSet FindOfficeInOperation()
		{
			try
			{
				// Unlike FindOfficeInOperationInform this returns ids only, with no join, and uses
				// EXAMSTATE != 1, so offices whose rows have EXAMSTATE 0 or 2 are both listed;
				// NULL EXAMSTATE rows do not count.
				string strSql = "SELECT DISTINCT OFFICEID FROM O_OPERATIONINFORM WHERE STATE = 0 AND EXAMSTATE != 1 ORDER BY OFFICEID";
				DataSet OperationInformData=new DataSet();
				data.ExecuteDataset(strSql,OperationInformData,"O_OPERATIONINFORM");
				return OperationInformData;
			}
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 查询该科室所有没完结的的病人
		/// </summary>
		public DataSet FindInpatientByOffice(object strOffice)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSQL = "";
				QueryParameterCollection parameters = null;
				DataSet OperationInformData = new DataSet();
				// Narrow four-column list for one office, restricted to STATE = 0 and EXAMSTATE =
				// 1. Compare FindInpatientByOfficeone, which asks for EXAMSTATE = 0, and
				// FindInpatientByOfficeExamState, which drops the STATE test and the INHOSID
				// column.
				strSQL = "SELECT OPERATIONINFORMNO,OPERATIONNO,PATIENTNAME,INHOSID FROM O_OPERATIONINFORM WHERE OFFICEID = @OFFICEID  AND STATE = 0 and EXAMSTATE = 1 ORDER BY OPERATIONNO";
				parameters = new QueryParameterCollection(1);
				parameters.Add("@OFFICEID",strOffice);
				data.ExecuteDataset(strSQL,parameters,OperationInformData,"O_OPERATIONINFORM");
				return OperationInformData;
			}   
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}


		/// <summary>
		/// 查询该科室所有没完结的的病人
		/// </summary>
		public DataSet FindExamInpatientByOffice(object strOffice)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSQL = "";
				QueryParameterCollection parameters = null;
				DataSet OperationInformData = new DataSet();
				// Filters on office and STATE = 0 only; rows in every EXAMSTATE come back, and
				// INHOSID is not selected.
				strSQL = "SELECT OPERATIONINFORMNO,OPERATIONNO,PATIENTNAME FROM O_OPERATIONINFORM WHERE OFFICEID = @OFFICEID AND STATE = 0 ORDER BY OPERATIONNO";
				parameters = new QueryParameterCollection(1);
				parameters.Add("@OFFICEID",strOffice);
				data.ExecuteDataset(strSQL,parameters,OperationInformData,"O_OPERATIONINFORM");
				return OperationInformData;
			}   
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 查询该科室所有没完结的的病人
		/// </summary>
		public DataSet FindExamSTATEInpatientByOffice(object strOffice)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSQL = "";
				QueryParameterCollection parameters = null;
				DataSet OperationInformData = new DataSet();
				// Filters on office and EXAMSTATE = 0 with no STATE test, so rows with any STATE
				// value are included.
				strSQL = "SELECT OPERATIONINFORMNO,OPERATIONNO,PATIENTNAME FROM O_OPERATIONINFORM WHERE OFFICEID = @OFFICEID AND EXAMSTATE = 0 ORDER BY OPERATIONNO";
				parameters = new QueryParameterCollection(1);
				parameters.Add("@OFFICEID",strOffice);
				data.ExecuteDataset(strSQL,parameters,OperationInformData,"O_OPERATIONINFORM");
				return OperationInformData;
			}   
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Same joined columns and inner-join row dropping as FindAll, limited to one office and
		/// STATE = 0, with no EXAMSTATE filter.
		/// </summary>
		public DataSet FindAllByOfficeID(string OfficeID)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSQL = "";
				QueryParameterCollection parameters = null;
				EntityData.His.Operation.OperationInformData OperationInformData = new EntityData.His.Operation.OperationInformData();
				// OFFICEID is bound as @OFFICEID. The ORDER BY names OPERATIONNO without a prefix;
				// only O_OPERATIONINFORM is given that column anywhere in this query text.
				strSQL = " SELECT O_OPERATIONINFORM.* ,T4.SICKNESSNAME AS DIAGNOSE, " +
                    " T2.OFFICE AS OPERATIONOFFICE,T5.OPERATIONS AS OPERATIONNAME, " +
                    " T6.USERNAME AS ATTENDINGDOCTOR,T7.USERNAME AS OPERATIONDOCTOR, " +
                    " T8.OFFICE AS OFFICE,T9.OPERATORNAME AS PROPOSER " +
                    " FROM O_OPERATIONINFORM,S_SICKNESSCODE T4, " +
                    " T_OFFICE T2,C_OPSCODE T5 ,T_USERS T6,T_USERS T7,T_OFFICE T8,T_OPERATOR T9 " +
                    " WHERE O_OPERATIONINFORM.DIAGNOSEID = T4.SICKNESSID " +
                    " AND O_OPERATIONINFORM.OFFICEID = T8.OFFICEID " +
                    " AND O_OPERATIONINFORM.PROPOSERID = T9.OPERATORID " +
                    " AND O_OPERATIONINFORM.OPERATIONOFFICEID = T2.OFFICEID " +
                    " AND O_OPERATIONINFORM.OPERATIONNAMEID = T5.OPSID " +
                    " AND O_OPERATIONINFORM.ATTENDINGDOCTORID = T6.USERID " +
                    " AND O_OPERATIONINFORM.OPERATIONDOCTORID = T7.USERID " +
                    " AND O_OPERATIONINFORM.OFFICEID = @OFFICEID AND STATE = 0 " +
                    " ORDER BY OPERATIONNO ";
				parameters = new QueryParameterCollection(1);
				parameters.Add("@OFFICEID",OfficeID);
				data.ExecuteDataset(strSQL, parameters, OperationInformData, "O_OPERATIONINFORM");
				return OperationInformData;
			}   
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// One office, STATE = 0 and EXAMSTATE = 0, with the joined display names. It matches
        /// FindAll's filter narrowed to a single office.
        /// </summary>
        public DataSet FindAllByOfficeButEXAMSTATE(string strOffice)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSQL = "";
                QueryParameterCollection parameters = null;
                EntityData.His.Operation.OperationInformData OperationInformData = new EntityData.His.Operation.OperationInformData();
                strSQL = " SELECT O_OPERATIONINFORM.* ,T4.SICKNESSNAME AS DIAGNOSE, " +
                    " T2.OFFICE AS OPERATIONOFFICE,T5.OPERATIONS AS OPERATIONNAME, " +
                    " T6.USERNAME AS ATTENDINGDOCTOR,T7.USERNAME AS OPERATIONDOCTOR, " +
                    " T8.OFFICE AS OFFICE,T9.OPERATORNAME AS PROPOSER " +
                    " FROM O_OPERATIONINFORM,S_SICKNESSCODE T4, " +
                    " T_OFFICE T2,C_OPSCODE T5 ,T_USERS T6,T_USERS T7,T_OFFICE T8,T_OPERATOR T9 " +
                    " WHERE O_OPERATIONINFORM.DIAGNOSEID = T4.SICKNESSID " +
                    " AND O_OPERATIONINFORM.OFFICEID = T8.OFFICEID " +
                    " AND O_OPERATIONINFORM.PROPOSERID = T9.OPERATORID " +
                    " AND O_OPERATIONINFORM.OPERATIONOFFICEID = T2.OFFICEID " +
                    " AND O_OPERATIONINFORM.OPERATIONNAMEID = T5.OPSID " +
                    " AND O_OPERATIONINFORM.ATTENDINGDOCTORID = T6.USERID " +
                    " AND O_OPERATIONINFORM.OPERATIONDOCTORID = T7.USERID " +
                    " AND O_OPERATIONINFORM.OFFICEID = @OFFICEID " +
                    " AND O_OPERATIONINFORM.STATE = 0 " +
                    " AND O_OPERATIONINFORM.EXAMSTATE = 0 " +
                    " ORDER BY O_OPERATIONINFORM.OPERATIONNO ";
                parameters = new QueryParameterCollection(1);
                parameters.Add("@OFFICEID", strOffice);
                data.ExecuteDataset(strSQL, parameters, OperationInformData, "O_OPERATIONINFORM");
                return OperationInformData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same query as FindAllByOfficeButEXAMSTATE with EXAMSTATE = 1 in place of 0.
        /// </summary>
        public DataSet FindAllByOfficeButEXAMSTATEONE(string strOffice)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSQL = "";
                QueryParameterCollection parameters = null;
                EntityData.His.Operation.OperationInformData OperationInformData = new EntityData.His.Operation.OperationInformData();
                strSQL = " SELECT O_OPERATIONINFORM.* ,T4.SICKNESSNAME AS DIAGNOSE, " +
                    " T2.OFFICE AS OPERATIONOFFICE,T5.OPERATIONS AS OPERATIONNAME, " +
                    " T6.USERNAME AS ATTENDINGDOCTOR,T7.USERNAME AS OPERATIONDOCTOR, " +
                    " T8.OFFICE AS OFFICE,T9.OPERATORNAME AS PROPOSER " +
                    " FROM O_OPERATIONINFORM,S_SICKNESSCODE T4, " +
                    " T_OFFICE T2,C_OPSCODE T5 ,T_USERS T6,T_USERS T7,T_OFFICE T8,T_OPERATOR T9 " +
                    " WHERE O_OPERATIONINFORM.DIAGNOSEID = T4.SICKNESSID " +
                    " AND O_OPERATIONINFORM.OFFICEID = T8.OFFICEID " +
                    " AND O_OPERATIONINFORM.PROPOSERID = T9.OPERATORID " +
                    " AND O_OPERATIONINFORM.OPERATIONOFFICEID = T2.OFFICEID " +
                    " AND O_OPERATIONINFORM.OPERATIONNAMEID = T5.OPSID " +
                    " AND O_OPERATIONINFORM.ATTENDINGDOCTORID = T6.USERID " +
                    " AND O_OPERATIONINFORM.OPERATIONDOCTORID = T7.USERID " +
                    " AND O_OPERATIONINFORM.OFFICEID = @OFFICEID " +
                    " AND O_OPERATIONINFORM.STATE = 0 " +
                    " AND O_OPERATIONINFORM.EXAMSTATE = 1 " +
                    " ORDER BY O_OPERATIONINFORM.OPERATIONNO ";
                parameters = new QueryParameterCollection(1);
                parameters.Add("@OFFICEID", strOffice);
                data.ExecuteDataset(strSQL, parameters, OperationInformData, "O_OPERATIONINFORM");
                return OperationInformData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns one office's STATE = 0 rows whose EXAMSTATE is 2, the value UpdateExamstate
        /// writes.
        /// </summary>
        public DataSet FindAllByOfficeButEXAMSTATETWO(string strOffice)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSQL = "";
                QueryParameterCollection parameters = null;
                EntityData.His.Operation.OperationInformData OperationInformData = new EntityData.His.Operation.OperationInformData();
                // T1 is joined on PROPOSERID like T9, and T3 on OFFICEID like T8, so they add no
                // further filter. The select list therefore names PROPOSER and OFFICE twice, once
                // from each alias pair.
                strSQL = " SELECT  O_OPERATIONINFORM.*,T1.OPERATORNAME AS PROPOSER, " +
                    " T2.OFFICE AS OPERATIONOFFICE ,T3.OFFICE AS OFFICE , " +
                    " T4.SICKNESSNAME AS DIAGNOSE,T5.OPERATIONS AS OPERATIONNAME, " +
                    " T6.USERNAME AS ATTENDINGDOCTOR,T7.USERNAME AS OPERATIONDOCTOR, " +
                    " T8.OFFICE AS OFFICE,T9.OPERATORNAME AS PROPOSER " +
                    " FROM  O_OPERATIONINFORM,T_OPERATOR T1,T_OFFICE T2,T_OFFICE T3, " +
                    " S_SICKNESSCODE T4,C_OPSCODE T5 ,T_USERS T6 " +
                    " ,T_USERS T7,T_OFFICE T8,T_OPERATOR T9 " +
                    " WHERE O_OPERATIONINFORM.PROPOSERID = T1.OPERATORID " +
                    " AND O_OPERATIONINFORM.OFFICEID = T8.OFFICEID " +
                    " AND O_OPERATIONINFORM.PROPOSERID = T9.OPERATORID " +
                    " AND O_OPERATIONINFORM.OPERATIONOFFICEID = T2.OFFICEID " +
                    " AND O_OPERATIONINFORM.OFFICEID = T3.OFFICEID " +
                    " AND O_OPERATIONINFORM.DIAGNOSEID = T4.SICKNESSID " +
                    " AND O_OPERATIONINFORM.OPERATIONNAMEID = T5.OPSID " +
                    " AND O_OPERATIONINFORM.ATTENDINGDOCTORID = T6.USERID " +
                    " AND O_OPERATIONINFORM.OPERATIONDOCTORID = T7.USERID " +
                    " AND O_OPERATIONINFORM.OFFICEID = @OFFICEID " +
                    " AND O_OPERATIONINFORM.STATE = 0 " +
                    " AND O_OPERATIONINFORM.EXAMSTATE = 2 " +
                    " ORDER BY O_OPERATIONINFORM.OPERATIONNO ";
                parameters = new QueryParameterCollection(1);
                parameters.Add("@OFFICEID", strOffice);
                data.ExecuteDataset(strSQL, parameters, OperationInformData, "O_OPERATIONINFORM");
                return OperationInformData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		#region FindMaxOperationNO的中文说明
		/// <summary>
		/// 得到OPERATIONNO字段的中的最大值
		/// </summary>
		#endregion
		public string FindMaxOperationNO()
		{
			try
			{
				// Scans the whole table, whatever STATE or EXAMSTATE, and returns the highest
				// OPERATIONNO. MAX follows the column's own ordering, which for a text column is
				// character by character.
				string strSql = "SELECT MAX(OPERATIONNO) as MAXNO FROM O_OPERATIONINFORM ";
				object obj = null;
				obj = data.ExecuteScalar(strSql);
				// A null scalar gives an empty string; otherwise the caller gets the value's
				// ToString text, so a numeric maximum of 120 comes back as "120".
				if (null != obj)
				{
					string strMAX =  obj.ToString();
					return strMAX;
				}
				else
				{
					return "";
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public string FindMaxExamOperationNO()
		{
			try
			{
				// Same as FindMaxOperationNO but counts only rows with STATE = 0, so a higher
				// OPERATIONNO on a row in any other STATE is ignored.
				string strSql = "SELECT MAX(OPERATIONNO) AS MAXNO FROM O_OPERATIONINFORM where STATE=0 ";
				object obj = null;
				obj = data.ExecuteScalar(strSql);
				if (null != obj)
				{
					string strMAX =  obj.ToString();
					return strMAX;
				}
				else
				{
					return "";
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public string FindMaxOperationInformNO()
		{
			try
			{
				// Highest OPERATIONINFORMNO over every row of the table; a null scalar is again
				// returned as an empty string.
				string strSql = "SELECT MAX(OPERATIONINFORMNO) AS MAXNO FROM O_OPERATIONINFORM ";
				object obj = null;
				obj = data.ExecuteScalar(strSql);
				if (null != obj)
				{
					string strMAX =  obj.ToString();
					return strMAX;
				}
				else
				{
					return "";
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public DataSet FindExamOperationNO()
		{
			try
			{
				// The WHERE clause carries the same joins and the same STATE = 0, EXAMSTATE = 0
				// filter as FindAll, so the two methods return the same rows.
				string strSql =
                    " SELECT O_OPERATIONINFORM.* ,T4.SICKNESSNAME AS DIAGNOSE, " +
                    " T2.OFFICE AS OPERATIONOFFICE,T5.OPERATIONS AS OPERATIONNAME, " +
                    " T6.USERNAME AS ATTENDINGDOCTOR,T7.USERNAME AS OPERATIONDOCTOR, " +
                    " T8.OFFICE AS OFFICE,T9.OPERATORNAME AS PROPOSER " +
                    " FROM O_OPERATIONINFORM,S_SICKNESSCODE T4, " +
                    " T_OFFICE T2,C_OPSCODE T5 ,T_USERS T6,T_USERS T7,T_OFFICE T8,T_OPERATOR T9 " +
                    " WHERE O_OPERATIONINFORM.DIAGNOSEID = T4.SICKNESSID " +
                    " AND O_OPERATIONINFORM.OFFICEID = T8.OFFICEID " +
                    " AND O_OPERATIONINFORM.PROPOSERID = T9.OPERATORID " +
                    " AND O_OPERATIONINFORM.OPERATIONOFFICEID = T2.OFFICEID " +
                    " AND O_OPERATIONINFORM.OPERATIONNAMEID = T5.OPSID " +
                    " AND O_OPERATIONINFORM.ATTENDINGDOCTORID = T6.USERID " +
                    " AND O_OPERATIONINFORM.OPERATIONDOCTORID = T7.USERID " +
                    " AND STATE=0 AND EXAMSTATE = 0 " +
                    " ORDER BY O_OPERATIONINFORM.OPERATIONNO ";
                EntityData.His.Operation.OperationInformData OperationInformData = new EntityData.His.Operation.OperationInformData();
				data.ExecuteDataset(strSql,OperationInformData,"O_OPERATIONINFORM");
				return OperationInformData;
			}
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		public DataSet FindExamOperationNO2()
		{
			try
			{
				// Identical to FindExamOperationNO except that it selects EXAMSTATE = 1 rows.
				string strSql =
                    " SELECT O_OPERATIONINFORM.* ,T4.SICKNESSNAME AS DIAGNOSE, " +
                    " T2.OFFICE AS OPERATIONOFFICE,T5.OPERATIONS AS OPERATIONNAME, " +
                    " T6.USERNAME AS ATTENDINGDOCTOR,T7.USERNAME AS OPERATIONDOCTOR, " +
                    " T8.OFFICE AS OFFICE,T9.OPERATORNAME AS PROPOSER " +
                    " FROM O_OPERATIONINFORM,S_SICKNESSCODE T4, " +
                    " T_OFFICE T2,C_OPSCODE T5 ,T_USERS T6,T_USERS T7,T_OFFICE T8,T_OPERATOR T9 " +
                    " WHERE O_OPERATIONINFORM.DIAGNOSEID = T4.SICKNESSID " +
                    " AND O_OPERATIONINFORM.OFFICEID = T8.OFFICEID " +
                    " AND O_OPERATIONINFORM.PROPOSERID = T9.OPERATORID " +
                    " AND O_OPERATIONINFORM.OPERATIONOFFICEID = T2.OFFICEID " +
                    " AND O_OPERATIONINFORM.OPERATIONNAMEID = T5.OPSID " +
                    " AND O_OPERATIONINFORM.ATTENDINGDOCTORID = T6.USERID " +
                    " AND O_OPERATIONINFORM.OPERATIONDOCTORID = T7.USERID " +
                    " AND STATE=0 AND EXAMSTATE = 1 " +
                    " ORDER BY O_OPERATIONINFORM.OPERATIONNO ";
				EntityData.His.Operation.OperationInformData OperationInformData=new EntityData.His.Operation.OperationInformData();
				data.ExecuteDataset(strSql,OperationInformData,"O_OPERATIONINFORM");
				return OperationInformData;
			}
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		public DataSet FindInpatientByOfficeExamState(object strOffice)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSQL = "";
				QueryParameterCollection parameters = null;
				DataSet OperationInformData = new DataSet();
				// One office's rows with EXAMSTATE = 1 in any STATE; compare
				// FindInpatientByOffice, which also requires STATE = 0 and adds INHOSID.
				strSQL = "SELECT OPERATIONINFORMNO,OPERATIONNO,PATIENTNAME FROM O_OPERATIONINFORM WHERE OFFICEID = @OFFICEID AND EXAMSTATE = 1 ORDER BY OPERATIONNO";
				parameters = new QueryParameterCollection(1);
				parameters.Add("@OFFICEID",strOffice);
				data.ExecuteDataset(strSQL,parameters,OperationInformData,"O_OPERATIONINFORM");
				return OperationInformData;
			}   
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		public DataSet FindOfficeIDByOffice(object strOffice)
		{
			try
			{                                        
				SqlStruct sqlStruct = new SqlStruct();
				string strSQL = "";
				QueryParameterCollection parameters = null;
				EntityData.His.Operation.OperationInformData OperationInformData = new EntityData.His.Operation.OperationInformData();
				// Reads T_OFFICE, not O_OPERATIONINFORM: looks up the id or ids whose OFFICE name
				// equals the argument. DISTINCT leaves one row per id; a name with no match gives
				// an empty table.
				strSQL = "select DISTINCT OFFICEID from T_OFFICE where OFFICE = @OFFICE";
				parameters = new QueryParameterCollection(1);
				parameters.Add("@OFFICE",strOffice);
				data.ExecuteDataset(strSQL,parameters,OperationInformData,"T_OFFICE");
				return OperationInformData;
			}   
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		public DataSet FindUSerIDByUserName(object UserName)
		{
			try
			{                                        
				SqlStruct sqlStruct = new SqlStruct();
				string strSQL = "";
				QueryParameterCollection parameters = null;
				DataSet ds = new DataSet();
				// Looks up USERID in T_USERS by exact USERNAME; several users with the same name
				// all come back.
				strSQL = "SELECT USERID FROM T_USERS where USERNAME  = @UserName";
				parameters = new QueryParameterCollection(1);
				parameters.Add("@USERNAME",UserName);
				data.ExecuteDataset(strSQL,parameters,ds,"T_USERS");
				return ds;
			}   
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		public DataSet FindSicknessIDBySicknessName(object SicknessName)
		{
			try
			{                                        
				SqlStruct sqlStruct = new SqlStruct();
				string strSQL = "";
				QueryParameterCollection parameters = null;
				DataSet ds = new DataSet();
				// Looks up SICKNESSID in S_SICKNESSCODE by exact SICKNESSNAME, returned in a table
				// named S_SICKNESSCODE.
				strSQL = "SELECT SICKNESSID FROM S_SICKNESSCODE where SICKNESSNAME  = @SicknessName";
				parameters = new QueryParameterCollection(1);
				parameters.Add("@SICKNESSNAME",SicknessName);
				data.ExecuteDataset(strSQL,parameters,ds,"S_SICKNESSCODE");
				return ds;
			}   
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		public DataSet FindOpsIDByOperations(object Operations)
		{
			try
			{                                        
				SqlStruct sqlStruct = new SqlStruct();
				string strSQL = "";
				QueryParameterCollection parameters = null;
				DataSet ds = new DataSet();
				// Looks up OPSID in C_OPSCODE by the exact OPERATIONS text, returned in a table
				// named C_OPSCODE.
				strSQL = "SELECT OPSID FROM C_OPSCODE where OPERATIONS  = @Operations";
				parameters = new QueryParameterCollection(1);
				parameters.Add("@OPERATIONS",Operations);
				data.ExecuteDataset(strSQL,parameters,ds,"C_OPSCODE");
				return ds;
			}   
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		public void UpdateExamstate(string operationinno)
		{
			try
			{
				string sqlStr = "";
				// Sets EXAMSTATE to 2 on every row whose OPERATIONNO equals the argument.
				// Afterwards those rows drop out of the EXAMSTATE = 0 and EXAMSTATE = 1 queries
				// above, and appear in FindAllByOfficeButEXAMSTATETWO and in the != 1 queries.
				sqlStr = "UPDATE O_OPERATIONINFORM SET EXAMSTATE = 2 WHERE OPERATIONNO =@OPERATIONNO";
				QueryParameterCollection parameters = new QueryParameterCollection(1);
				parameters.Add("@OPERATIONNO",operationinno);
				// The affected count is not checked, so an OPERATIONNO that matches no row
				// completes without error.
				data.ExecuteNonQuery(sqlStr,parameters);
			}
			catch(Exception ex)
			{
				// Unlike most methods here, this rethrows a plain System.Exception that carries
				// only the message, so callers catching LogonException do not catch it and the
				// original exception type is not attached.
				throw new Exception(ex.Message);
			}
		}

		public DataSet FindInpatientByOfficeone(object strOffice)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSQL = "";
				QueryParameterCollection parameters = null;
				DataSet OperationInformData = new DataSet();
				// Same four columns and office filter as FindInpatientByOffice, but it selects
				// EXAMSTATE = 0 rows instead of EXAMSTATE = 1.
				strSQL = "SELECT OPERATIONINFORMNO,OPERATIONNO,PATIENTNAME,INHOSID FROM O_OPERATIONINFORM WHERE OFFICEID = @OFFICEID  AND STATE = 0 and EXAMSTATE = 0 ORDER BY OPERATIONNO";
				parameters = new QueryParameterCollection(1);
				parameters.Add("@OFFICEID",strOffice);
				data.ExecuteDataset(strSQL,parameters,OperationInformData,"O_OPERATIONINFORM");
				return OperationInformData;
			}   
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		public void DeleteExam(string operationinformno)
		{
			string strSQL = "";
			try
			{
				// Deletes the row or rows whose OPERATIONINFORMNO equals the argument. The
				// parameter is written with a colon prefix, where the other statements in this
				// class use @.
				strSQL = "delete from O_OPERATIONINFORM where OPERATIONINFORMNO =:OPERATIONINFORMNO";
				QueryParameterCollection parameters = new QueryParameterCollection(1);
				parameters.Add(":OPERATIONINFORMNO",operationinformno);
				// No affected-count check is made, so a key that matches nothing is not reported;
				// a failure is rethrown below as a plain Exception carrying only the message.
				data.ExecuteNonQuery(strSQL,parameters);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

		public DataSet FindBedID(string inhosid)
		{
			try
			{
				QueryParameterCollection parameters;
				DataSet ds = new DataSet();
				// Reads every column of H_INHOS_RECORD for the given INHOSID, using the
				// ExecuteDataset overload that returns its own DataSet; the empty DataSet created
				// above is replaced by that result.
				string strSQL = "select * from H_INHOS_RECORD WHERE INHOSID=@INHOSID";
				parameters = new QueryParameterCollection(1);
				parameters.Add("@INHOSID", inhosid);
				ds = data.ExecuteDataset(strSQL, parameters);
				return ds;
			}
            catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

		public DataSet FindPatientName(string diagnoseid)
		{
			try
			{
				QueryParameterCollection parameters;
				DataSet ds = new DataSet();
				// Reads every column of T_PATIENT_INFO whose DIAGNOSEID equals the argument. As in
				// FindBedID, the returned DataSet comes from data, and any failure is rethrown as
				// a plain Exception with only the message.
				string strSQL = "select * from T_PATIENT_INFO WHERE DIAGNOSEID=@DIAGNOSEID";
				parameters = new QueryParameterCollection(1);
				parameters.Add("@DIAGNOSEID", diagnoseid);
				ds = data.ExecuteDataset(strSQL, parameters);
				return ds;
			}
            catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

		#endregion

	}
}
