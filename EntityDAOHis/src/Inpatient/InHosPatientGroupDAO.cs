/*
 * Reads and writes H_INHOSPATIENTGROUP, whose rows tie a stay (INHOSID plus CURRENTINHOSMARK) to a
 * GROUPID within an OFFICEID, with entry and exit dates and an OUTGROUPMARK flag. Every database
 * call goes through the IDataAccess passed to the constructor. The insert, update and delete
 * methods turn DataRow columns into SQL parameters. The finders fill DataSets, joining the table
 * to T_OFFICE, T_PATIENT_INFO or H_INHOS_RECORD. The two FindOfficeGroupReport overloads first
 * call BuildDataTables for a blank report schema, then pivot charge totals into one row per group.
 * Every method except BuildDataTables rethrows any exception as LogonException, keeping the
 * message and the original as inner exception.
 */
namespace EntityDAO.His.Inpatient
{

	using System;
	using EntityData.His.Inpatient;
	using Sylatro;
	using Sylatro.Data;
	using Sylatro.ExceptionManagement;
	using Sylatro.Framework;

	/// <summary>
	/// Implements IEntityDAO over the single table H_INHOSPATIENTGROUP; an instance keeps only the
	/// data access object and the invoice item list that BuildDataTables rebuilds on each call.
	/// </summary>
	public class InHosPatientGroupDAO : IEntityDAO
	{
		/// <summary>
		/// Only the second constructor sets this field. With the parameterless constructor it stays
		/// null, and every query fails with a NullReferenceException, wrapped as LogonException
		/// everywhere except BuildDataTables.
		/// </summary>
		private IDataAccess	data;

		public InHosPatientGroupDAO()
		{
		}
		public InHosPatientGroupDAO(IDataAccess data)
		{
			this.data = data;
		}

		#region 同时保存数据 

		/// <summary>
		/// 插入数据到数据库中
		/// </summary>
		/// <param name="entityData">需要插入数据库的数据</param>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				// Inserts every row of the H_INHOSPATIENTGROUP table whatever its RowState, so the
				// caller decides which rows belong in entityData. Each ParamField pairs a
				// parameter with the row column of the same name, and one SqlStruct serves all
				// rows.
				SqlStruct sqlStruct = new SqlStruct ();
				sqlStruct.SqlString = "INSERT INTO H_INHOSPATIENTGROUP (GROUPID,OFFICEID,INHOSID,CURRENTINHOSMARK,DIAGNOSEID,ENTERGROUPDATE,OUTGROUPDATE,OUTGROUPMARK) values (@GROUPID,@OFFICEID,@INHOSID,@CURRENTINHOSMARK,@DIAGNOSEID,@ENTERGROUPDATE,@OUTGROUPDATE,@OUTGROUPMARK)";
				sqlStruct.ParamFields = new ParamField[]
				{
					new ParamField ("@GROUPID", "GROUPID"),
					new ParamField ("@OFFICEID", "OFFICEID"),
					new ParamField ("@INHOSID", "INHOSID"),
					new ParamField ("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),
					new ParamField ("@DIAGNOSEID", "DIAGNOSEID"),
					new ParamField ("@ENTERGROUPDATE", "ENTERGROUPDATE"),
					new ParamField ("@OUTGROUPDATE", "OUTGROUPDATE"),
					new ParamField ("@OUTGROUPMARK", "OUTGROUPMARK")
				};


				// A DataSet without a table of this name makes the indexer return null, so the
				// foreach throws and the caller gets a LogonException. Rows run one statement
				// each, and the loop stops at the first row that fails.
				foreach (System.Data.DataRow r in entityData.Tables["H_INHOSPATIENTGROUP"].Rows)
				{
					this.data.ExecuteNonQuery(r, sqlStruct);
				}

			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}
		#endregion

		#region 同时更新数据 

		/// <summary>
		/// 保存新增和修改的数据到数据库中
		/// </summary>
		/// <param name="entityData">包含要保存数据的数据集</param>
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				// Picks the statement per changed row by RowState: Added rows are inserted,
				// Deleted rows are removed by the five-column key, and Modified rows are updated
				// by the four-column key. Unchanged rows never reach the switch because only
				// GetChanges() is walked.
				SqlStruct sqlStruct = new SqlStruct ();

				// 判断变更的数据
				if (entityData.GetChanges() == null) return;
				// GetChanges() returns a new DataSet holding copies of the changed rows, so
				// RejectChanges below acts on the copy. entityData keeps its pending changes after
				// this method returns, because nothing here calls AcceptChanges on it.
				foreach (System.Data.DataRow r in entityData.GetChanges ().Tables["H_INHOSPATIENTGROUP"].Rows)
				{
					switch (r.RowState)
					{
						case System.Data.DataRowState.Added :
							sqlStruct.SqlString = "INSERT INTO H_INHOSPATIENTGROUP (GROUPID,OFFICEID,INHOSID,CURRENTINHOSMARK,DIAGNOSEID,ENTERGROUPDATE,OUTGROUPDATE,OUTGROUPMARK) values (@GROUPID,@OFFICEID,@INHOSID,@CURRENTINHOSMARK,@DIAGNOSEID,@ENTERGROUPDATE,@OUTGROUPDATE,@OUTGROUPMARK)";
							sqlStruct.ParamFields = new ParamField[]
							{
								new ParamField ("@GROUPID", "GROUPID"),
								new ParamField ("@OFFICEID", "OFFICEID"),
								new ParamField ("@INHOSID", "INHOSID"),
								new ParamField ("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),
								new ParamField ("@DIAGNOSEID", "DIAGNOSEID"),
								new ParamField ("@ENTERGROUPDATE", "ENTERGROUPDATE"),
								new ParamField ("@OUTGROUPDATE", "OUTGROUPDATE"),
								new ParamField ("@OUTGROUPMARK", "OUTGROUPMARK")
							};

							this.data.ExecuteNonQuery(r, sqlStruct);
							break;
						case System.Data.DataRowState.Deleted :
							// The delete key adds ENTERGROUPDATE to the four columns the update
							// uses, so only the membership row with that exact entry date is
							// removed.
							sqlStruct.SqlString = "DELETE FROM H_INHOSPATIENTGROUP WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND GROUPID=@GROUPID AND OFFICEID=@OFFICEID AND ENTERGROUPDATE=@ENTERGROUPDATE";
							sqlStruct.ParamFields = new ParamField[]
							{
								new ParamField ("@INHOSID", "INHOSID"),
								new ParamField ("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),
								new ParamField ("@GROUPID", "GROUPID"),
								new ParamField ("@OFFICEID", "OFFICEID"),
								new ParamField ("@ENTERGROUPDATE", "ENTERGROUPDATE")
							};
							// A row in the Deleted state cannot be read through its default
							// version. RejectChanges restores the copy's original values so the
							// key columns can be read for the WHERE clause; it must run before
							// ExecuteNonQuery.
							r.RejectChanges ();
							this.data.ExecuteNonQuery(r, sqlStruct);
							break;
						case System.Data.DataRowState.Modified :
							// ENTERGROUPDATE is a SET column here, not part of the key. Every row
							// with the same patient stay, group and ward gets the new dates and
							// out-of-group mark, whatever entry date it had before.
							sqlStruct.SqlString = "UPDATE H_INHOSPATIENTGROUP SET DIAGNOSEID=@DIAGNOSEID,ENTERGROUPDATE=@ENTERGROUPDATE,OUTGROUPDATE=@OUTGROUPDATE,OUTGROUPMARK=@OUTGROUPMARK WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND GROUPID=@GROUPID AND OFFICEID=@OFFICEID";
							sqlStruct.ParamFields = new ParamField[]
							{
								new ParamField ("@DIAGNOSEID", "DIAGNOSEID"),
								new ParamField ("@ENTERGROUPDATE", "ENTERGROUPDATE"),
								new ParamField ("@OUTGROUPDATE", "OUTGROUPDATE"),
								new ParamField ("@INHOSID", "INHOSID"),
								new ParamField ("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),
								new ParamField ("@GROUPID", "GROUPID"),
								new ParamField ("@OFFICEID", "OFFICEID"),
								new ParamField ("@OUTGROUPMARK", "OUTGROUPMARK")
							};

							this.data.ExecuteNonQuery(r, sqlStruct);
							break;
					}
				}
			}
			catch (Exception exp)
			{
				throw new LogonException(exp.Message, exp);
			}
		}
		#endregion

		/// <summary>
		/// Deletes each row of the passed H_INHOSPATIENTGROUP table by the same five-column key as
		/// the Deleted case in updateEntity, whatever the row's RowState. A missing table makes the
		/// foreach throw, which is rethrown as LogonException.
		/// </summary>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct ();
				sqlStruct.SqlString = "DELETE FROM H_INHOSPATIENTGROUP WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND GROUPID=@GROUPID AND OFFICEID=@OFFICEID AND ENTERGROUPDATE=@ENTERGROUPDATE";
				sqlStruct.ParamFields = new ParamField[]
				{
					new ParamField ("@INHOSID", "INHOSID"),
					new ParamField ("@CURRENTINHOSMARK", "CURRENTINHOSMARK"),
					new ParamField ("@GROUPID", "GROUPID"),
					new ParamField ("@OFFICEID", "OFFICEID"),
					new ParamField ("@ENTERGROUPDATE", "ENTERGROUPDATE")
				};
				foreach (System.Data.DataRow row in entityData.Tables["H_INHOSPATIENTGROUP"].Rows)
				{
					this.data.ExecuteNonQuery(row, sqlStruct);
				}
			}
			catch (Exception exception)
			{
				throw new LogonException (exception.Message, exception);
			}
		}

		/// <summary>
		/// 根据主键的值检索某一数据集
		/// </summary>
		/// <param name="strKeyValue">主键的键值</param>
		/// <returns>返回一数据集</returns>
		public System.Data.DataSet FindByPrimaryKey(System.Object strKeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct ();
				string strSql = "";
				QueryParameterCollection pc;
				InHosPatientGroupData ds = new InHosPatientGroupData ();
				// Inner joins link T_OFFICE by OFFICEID and T_PATIENT_INFO by the membership row's
				// DIAGNOSEID, so a membership row without both matches is not returned. The rows
				// fill the typed InHosPatientGroupData under the table name H_INHOSPATIENTGROUP.
				strSql = "SELECT H_INHOSPATIENTGROUP.GROUPID,H_INHOSPATIENTGROUP.OFFICEID,H_INHOSPATIENTGROUP.INHOSID,H_INHOSPATIENTGROUP.CURRENTINHOSMARK,H_INHOSPATIENTGROUP.DIAGNOSEID,H_INHOSPATIENTGROUP.ENTERGROUPDATE,T_OFFICE.OFFICE,T_OFFICE.OFFICETYPE,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.BIRTHDAY,T_PATIENT_INFO.AGE,T_PATIENT_INFO.CARDID,T_PATIENT_INFO.CASENUMBER,T_PATIENT_INFO.MEDICARESAFETYID,T_PATIENT_INFO.SICKTYPE,T_PATIENT_INFO.MEDICARETYPE,H_INHOSPATIENTGROUP.OUTGROUPDATE FROM H_INHOSPATIENTGROUP,T_OFFICE,T_PATIENT_INFO WHERE INHOSID=@INHOSID AND H_INHOSPATIENTGROUP.OFFICEID=T_OFFICE.OFFICEID AND H_INHOSPATIENTGROUP.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID";
				pc = new QueryParameterCollection (1);
				// The value is the in-hospital id (INHOSID), the leading key: every membership row
				// of that patient is returned.
				pc.Add ("@INHOSID", strKeyValue);
				this.data.ExecuteDataset(strSql, pc, ds, "H_INHOSPATIENTGROUP");
				return ds;
			}
			catch (Exception exp)
			{
				throw new LogonException (exp.Message, exp);
			}
		}

		/// <summary>
		/// Looks up membership by the full five-part key. KeyValue must hold at least five items,
		/// in the order INHOSID, CURRENTINHOSMARK, GROUPID, OFFICEID, ENTERGROUPDATE. With fewer
		/// items the indexer throws ArgumentOutOfRangeException, rethrown as LogonException, and
		/// any items after the fifth are ignored.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey (System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct ();
				string strSql = "";
				QueryParameterCollection pc;
				InHosPatientGroupData ds = new InHosPatientGroupData ();
				// OFFICEID is qualified with the table name because T_OFFICE, joined in the same
				// FROM list, also has an OFFICEID column.
				strSql = "SELECT H_INHOSPATIENTGROUP.GROUPID,H_INHOSPATIENTGROUP.OFFICEID,H_INHOSPATIENTGROUP.INHOSID,H_INHOSPATIENTGROUP.CURRENTINHOSMARK,H_INHOSPATIENTGROUP.DIAGNOSEID,H_INHOSPATIENTGROUP.ENTERGROUPDATE,T_OFFICE.OFFICE,T_OFFICE.OFFICETYPE,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.BIRTHDAY,T_PATIENT_INFO.AGE,T_PATIENT_INFO.CARDID,T_PATIENT_INFO.CASENUMBER,T_PATIENT_INFO.MEDICARESAFETYID,T_PATIENT_INFO.SICKTYPE,T_PATIENT_INFO.MEDICARETYPE,H_INHOSPATIENTGROUP.OUTGROUPDATE from H_INHOSPATIENTGROUP,T_OFFICE,T_PATIENT_INFO WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND GROUPID=@GROUPID AND H_INHOSPATIENTGROUP.OFFICEID=@OFFICEID AND ENTERGROUPDATE = @ENTERGROUPDATE AND H_INHOSPATIENTGROUP.OFFICEID=T_OFFICE.OFFICEID AND H_INHOSPATIENTGROUP.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID";
				pc = new QueryParameterCollection (5);
				pc.Add ("@INHOSID", KeyValue[0]);
				pc.Add ("@CURRENTINHOSMARK", KeyValue[1]);
				pc.Add ("@GROUPID", KeyValue[2]);
				pc.Add ("@OFFICEID", KeyValue[3]);
				pc.Add ("@ENTERGROUPDATE", KeyValue[4]);
				this.data.ExecuteDataset(strSql, pc, ds, "H_INHOSPATIENTGROUP");
				return ds;
			}
			catch (Exception exp)
			{
				throw new LogonException (exp.Message, exp);
			}
		}

		/// <summary>
		/// Lists stays whose H_INHOS_RECORD.INHOSOFFICEID is strOfficeid, with patient and office
		/// details, in two UNION ALL halves. The first half takes stays with no membership row
		/// whose OUTGROUPMARK is other than 2. The second takes stays that have a membership row
		/// with OUTGROUPMARK 2.
		/// </summary>
		public System.Data.DataSet FindAllThisOficePatientNotInGroupByOfficeid(string strOfficeid)
		{
			try
			{
				string strSql;
				System.Data.DataSet ds = new System.Data.DataSet ();
				// Membership is tested by INHOSID alone, so a row from any CURRENTINHOSMARK of the
				// same INHOSID counts. Example: an INHOSID whose only membership row has
				// OUTGROUPMARK 0 fails the NOT IN of the first half and the IN of the second, so
				// it is left out. An INHOSID with no membership rows passes only the first half.
				strSql = "SELECT H_INHOS_RECORD.INHOSID, H_INHOS_RECORD.CURRENTINHOSMARK, H_INHOS_RECORD.CASEID,H_INHOS_RECORD.INHOSOFFICEID,"
					+"H_INHOS_RECORD.ENTERHOSDATE,H_INHOS_RECORD.ENTERHOSOFFICEID,H_INHOS_RECORD.ENTEROFFICEDATE,"
					+"T_PATIENT_INFO.*,T_OFFICE.OFFICE,T_OFFICE.OFFICEID,T_OFFICE.OFFICETYPE FROM "
					+"H_INHOS_RECORD  ,T_PATIENT_INFO ,T_OFFICE WHERE H_INHOS_RECORD.INHOSID NOT IN "
					+"(SELECT INHOSID FROM H_INHOSPATIENTGROUP WHERE OUTGROUPMARK<>2) AND "
					+"H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND H_INHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID "
					+"AND T_OFFICE.OFFICEID =@strOfficeid UNION ALL SELECT "
					+"H_INHOS_RECORD.INHOSID, H_INHOS_RECORD.CURRENTINHOSMARK, H_INHOS_RECORD.CASEID,H_INHOS_RECORD.INHOSOFFICEID,"
					+"H_INHOS_RECORD.ENTERHOSDATE,H_INHOS_RECORD.ENTERHOSOFFICEID,H_INHOS_RECORD.ENTEROFFICEDATE,"
					+"T_PATIENT_INFO.*,T_OFFICE.OFFICE,T_OFFICE.OFFICEID,T_OFFICE.OFFICETYPE FROM H_INHOS_RECORD,T_PATIENT_INFO "
					+",T_OFFICE WHERE H_INHOS_RECORD.INHOSID IN (SELECT INHOSID FROM H_INHOSPATIENTGROUP WHERE OUTGROUPMARK=2) "
					+"AND H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND H_INHOS_RECORD.INHOSOFFICEID = "
					+"T_OFFICE.OFFICEID AND T_OFFICE.OFFICEID =@strOfficeid";
				
				QueryParameterCollection pc = new QueryParameterCollection (1);
				pc.Add("@strOfficeid", strOfficeid);
				this.data.ExecuteDataset(strSql, pc, ds, "H_INHOSPATIENTGROUP");
				return ds;

			}
			catch (Exception exception)
			{
				throw new LogonException (exception.Message, exception);
			}
		}

		/// <summary>
		/// Lists the office's stays (matched by H_INHOS_RECORD.INHOSOFFICEID) whose INHOSID appears
		/// in any membership row. The membership row's OUTGROUPMARK, CURRENTINHOSMARK and its own
		/// OFFICEID are not checked.
		/// </summary>
		public System.Data.DataSet FindAllThisOficePatientInGroupByOfficeid(string strOfficeid)
		{
			try
			{
				string strSql;
				System.Data.DataSet ds = new System.Data.DataSet ();
				strSql = "SELECT H_INHOS_RECORD.INHOSID, H_INHOS_RECORD.CURRENTINHOSMARK, H_INHOS_RECORD.CASEID,H_INHOS_RECORD.ENTERHOSDATE,"
					+"H_INHOS_RECORD.ENTEROFFICEDATE,"
					+"T_PATIENT_INFO.*,T_OFFICE.OFFICE,T_OFFICE.OFFICEID,T_OFFICE.OFFICETYPE FROM "
					+"H_INHOS_RECORD  ,T_PATIENT_INFO ,T_OFFICE WHERE H_INHOS_RECORD.INHOSID IN "
					+"(SELECT INHOSID FROM H_INHOSPATIENTGROUP) AND "
					+"H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND H_INHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID "
					+"AND T_OFFICE.OFFICEID =@strOfficeid";
				
				QueryParameterCollection pc = new QueryParameterCollection (1);
				pc.Add("@strOfficeid", strOfficeid);
				this.data.ExecuteDataset(strSql, pc, ds, "H_INHOSPATIENTGROUP");
				return ds;

			}
			catch (Exception exception)
			{
				throw new LogonException (exception.Message, exception);
			}
		}

		public System.Data.DataSet FindAllThisOficePatientInAndNotInGroupByOfficeid(string strOfficeid)
		{
			try
			{
				string strSql;
				System.Data.DataSet ds = new System.Data.DataSet ();
				strSql = "SELECT H_INHOS_RECORD.INHOSID, H_INHOS_RECORD.CURRENTINHOSMARK, H_INHOS_RECORD.CASEID,H_INHOS_RECORD.ENTERHOSDATE,"
					+"H_INHOS_RECORD.ENTEROFFICEDATE,"
					+"T_PATIENT_INFO.*,T_OFFICE.OFFICE,T_OFFICE.OFFICEID,T_OFFICE.OFFICETYPE FROM "
					+"H_INHOS_RECORD  ,T_PATIENT_INFO ,T_OFFICE WHERE H_INHOS_RECORD.INHOSID IN "
					+"(SELECT INHOSID FROM H_INHOSPATIENTGROUP) AND "
					+"H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND H_INHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID "
					+"AND T_OFFICE.OFFICEID =@strOfficeid UNION ALL "
					+"SELECT H_INHOS_RECORD.INHOSID, H_INHOS_RECORD.CURRENTINHOSMARK, H_INHOS_RECORD.CASEID,H_INHOS_RECORD.ENTERHOSDATE,"
					+"H_INHOS_RECORD.ENTEROFFICEDATE,"
					+"T_PATIENT_INFO.*,T_OFFICE.OFFICE,T_OFFICE.OFFICEID,T_OFFICE.OFFICETYPE FROM "
					+"H_INHOS_RECORD  ,T_PATIENT_INFO ,T_OFFICE WHERE H_INHOS_RECORD.INHOSID IN "
					+"(SELECT INHOSID FROM H_INHOSPATIENTGROUP) AND "
					+"H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND H_INHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID "
					+"AND T_OFFICE.OFFICEID =@strOfficeid";
				
				QueryParameterCollection pc = new QueryParameterCollection (1);
				pc.Add("@strOfficeid", strOfficeid);
				this.data.ExecuteDataset(strSql, pc, ds, "H_INHOSPATIENTGROUP");
				return ds;

			}
			catch (Exception exception)
			{
				throw new LogonException (exception.Message, exception);
			}
		}


		/// <summary>
		/// Returns the office's membership rows with OUTGROUPMARK 0, plus the patient's name, sex,
		/// age, birthday and case number and the office name and type. The join to H_INHOS_RECORD
		/// uses both INHOSID and CURRENTINHOSMARK, and the patient is found through the record's
		/// DIAGNOSEID, so a membership row without a matching stay record is dropped.
		/// </summary>
		public System.Data.DataSet FindAllPatientInPatientGroupByOfficeid(string strOfficeid)
		{
			try
			{
				string strSql;
				InHosPatientGroupData ds = new InHosPatientGroupData ();
				strSql = "SELECT H_INHOSPATIENTGROUP.*,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,"
					+"T_PATIENT_INFO.BIRTHDAY,T_PATIENT_INFO.CASENUMBER,T_OFFICE.OFFICE,T_OFFICE.OFFICETYPE FROM "
					+"H_INHOSPATIENTGROUP ,H_INHOS_RECORD ,T_PATIENT_INFO ,T_OFFICE "
					+"WHERE H_INHOSPATIENTGROUP.OFFICEID = @strOfficeid AND H_INHOSPATIENTGROUP.OUTGROUPMARK =0 "
					+"AND H_INHOSPATIENTGROUP.INHOSID = H_INHOS_RECORD.INHOSID "
					+"AND H_INHOSPATIENTGROUP.CURRENTINHOSMARK = H_INHOS_RECORD.CURRENTINHOSMARK "
					+"AND H_INHOS_RECORD.DIAGNOSEID= T_PATIENT_INFO.DIAGNOSEID and  H_INHOSPATIENTGROUP.OFFICEID = T_OFFICE.OFFICEID";
				
				QueryParameterCollection pc = new QueryParameterCollection (1);
				pc.Add("@strOfficeid", strOfficeid);
				this.data.ExecuteDataset(strSql, pc, ds, "H_INHOSPATIENTGROUP");
				return ds;

			}
			catch (Exception exception)
			{
				throw new LogonException (exception.Message, exception);
			}
		}

		/// <summary>
		/// Runs the same join as the one-argument overload, narrowed to a single GROUPID; both
		/// results fill the typed InHosPatientGroupData.
		/// </summary>
		public System.Data.DataSet FindAllPatientInPatientGroupByOfficeid(string strOfficeid,string strGroupid)
		{
			try
			{
				string strSql;
				InHosPatientGroupData ds = new InHosPatientGroupData ();
				strSql = "SELECT H_INHOSPATIENTGROUP.*,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,"
					+"T_PATIENT_INFO.BIRTHDAY,T_PATIENT_INFO.CASENUMBER,T_OFFICE.OFFICE,T_OFFICE.OFFICETYPE FROM "
					+"H_INHOSPATIENTGROUP ,H_INHOS_RECORD ,T_PATIENT_INFO ,T_OFFICE "
					+"WHERE H_INHOSPATIENTGROUP.OFFICEID = @strOfficeid AND  H_INHOSPATIENTGROUP.GROUPID = @strGroupid "
					+"AND H_INHOSPATIENTGROUP.OUTGROUPMARK =0 "
					+"AND H_INHOSPATIENTGROUP.INHOSID = H_INHOS_RECORD.INHOSID "
					+"AND H_INHOSPATIENTGROUP.CURRENTINHOSMARK = H_INHOS_RECORD.CURRENTINHOSMARK "
					+"AND H_INHOS_RECORD.DIAGNOSEID= T_PATIENT_INFO.DIAGNOSEID and  H_INHOSPATIENTGROUP.OFFICEID = T_OFFICE.OFFICEID";
				
				QueryParameterCollection pc = new QueryParameterCollection (2);
				pc.Add("@strOfficeid", strOfficeid);
				pc.Add("@strGroupid", strGroupid);
				this.data.ExecuteDataset(strSql, pc, ds, "H_INHOSPATIENTGROUP");
				return ds;

			}
			catch (Exception exception)
			{
				throw new LogonException (exception.Message, exception);
			}

		}

		/// <summary>
		/// Returns true when the office's group has no row with OUTGROUPMARK 0; rows with any other
		/// mark are ignored. Example: a group whose two rows both carry mark 2 gives no rows, so
		/// the result is true. Any exception, including from reading Tables[0], becomes a
		/// LogonException.
		/// </summary>
		public bool FindOneGroupPatientInPatientGroupIsNull(string strOfficeid,string strGroupid)
		{
			try
			{
				string strSql;
				bool bIsNull = true;
				InHosPatientGroupData ds = new InHosPatientGroupData ();
				strSql = "SELECT * FROM H_INHOSPATIENTGROUP WHERE H_INHOSPATIENTGROUP.OFFICEID =@strOfficeid "
					+"AND H_INHOSPATIENTGROUP.GROUPID = @strGroupid AND H_INHOSPATIENTGROUP.OUTGROUPMARK =0 ";
				
				QueryParameterCollection pc = new QueryParameterCollection (2);
				pc.Add("@strOfficeid", strOfficeid);
				pc.Add("@strGroupid", strGroupid);
				this.data.ExecuteDataset(strSql, pc, ds, "H_INHOSPATIENTGROUP");
				if(ds.Tables[0].Rows.Count>0)
				{
					bIsNull = false;
				}
				else
				{
					bIsNull = true;
				}
				return bIsNull;

			}
			catch (Exception exception)
			{
				throw new LogonException (exception.Message, exception);
			}

		}

		/// <summary>
		/// Returns GROUPID and OUTGROUPDATE for every membership row of one stay (INHOSID plus
		/// CURRENTINHOSMARK) in one office, whatever its OUTGROUPMARK.
		/// </summary>
		public System.Data.DataSet FindInGroupNamesForThisOffice(string strOfficeid,string strInhosid, string strCurrentInhosMark)
		{
			try
			{
				string strSql;
				System.Data.DataSet ds = new System.Data.DataSet ();
				strSql = "SELECT H_INHOSPATIENTGROUP.GROUPID,H_INHOSPATIENTGROUP.OUTGROUPDATE FROM H_INHOSPATIENTGROUP WHERE INHOSID=@strInhosid "
					+ "AND CURRENTINHOSMARK=@strCurrentInhosMark AND  OFFICEID=@strOfficeid";
				
				QueryParameterCollection pc = new QueryParameterCollection (2);
				pc.Add("@strOfficeid", strOfficeid);
				pc.Add("@strInhosid", strInhosid);
				pc.Add("@strCurrentInhosMark", strCurrentInhosMark);
				this.data.ExecuteDataset(strSql, pc, ds, "H_INHOSPATIENTGROUP");
				return ds;
			}
			catch (Exception exception)
			{
				throw new LogonException (exception.Message, exception);
			}
		}

		/// <summary>
		/// Selects full membership rows of one stay in one group and office whose OUTGROUPDATE
		/// equals strOutGroupDate. The date arrives as a string, and how it compares with the
		/// stored column depends on the database's conversion.
		/// </summary>
		public System.Data.DataSet FindDelInGroupForThisOffice(string strOfficeid,String strGroupId,string strInhosid, string strCurrentInhosMark,String strOutGroupDate)
		{
			try
			{
				string strSql;
				System.Data.DataSet ds = new System.Data.DataSet ();
				strSql = "SELECT * FROM H_INHOSPATIENTGROUP WHERE INHOSID=@strInhosid "
					+ "AND CURRENTINHOSMARK=@strCurrentInhosMark AND  OFFICEID=@strOfficeid AND GROUPID =@strGroupId AND OUTGROUPDATE =@strOutGroupDate";
				
				QueryParameterCollection pc = new QueryParameterCollection (5);
				pc.Add("@strOfficeid", strOfficeid);
				pc.Add("@strGroupId", strGroupId);
				pc.Add("@strInhosid", strInhosid);
				pc.Add("@strCurrentInhosMark", strCurrentInhosMark);
				pc.Add("@strOutGroupDate", strOutGroupDate);
				this.data.ExecuteDataset(strSql, pc, ds, "H_INHOSPATIENTGROUP");
				return ds;
			}
			catch (Exception exception)
			{
				throw new LogonException (exception.Message, exception);
			}
		}

		/// <summary>
		/// 统计病区病人费用分类
		/// </summary>
		/// <param name="strOfficeid">病区OfficeId</param>
		/// <param name="strGroupid">组名</param>
		/// <param name="strStartDate">开始时间</param>
		/// <param name="strEndDate">结束时间</param>
		/// <returns>按组和费用分类汇总的金额</returns>
		public System.Data.DataSet FindOfficeGroupReport(string strOfficeid, string strGroupid,String strStartDate,String strEndDate)
		{
			try
			{
				// BuildDataTables reloads the invoice items and returns an empty table with
				// GROUPID plus one decimal column per item. That table serves below both as the
				// schema of the result and as the list of accepted item names.
				System.Data.DataSet myds = BuildDataTables();
				string strSql;
				System.Data.DataSet ds = new System.Data.DataSet ();
				// Sums MONEY per group and invoice item from H_INHOSCHARGE_DETAIL and
				// H_LEAVEHOSCHARGE_DETAIL. A charge counts only when its BillOfOfficeID is the
				// group's office, its stay matches, its OPERATEDATE lies between the row's
				// ENTERGROUPDATE and OUTGROUPDATE, and DATE(OPERATEDATE) falls within StartDate
				// and EndDate inclusive. The outer query adds the two halves, so each group and
				// item pair comes back as a single row.
				strSql = " select GROUPID,INVOICEITEM,sum(money) as money "
					+"  from (SELECT A.GROUPID,D.INVOICEITEM ,SUM(B.MONEY) AS MONEY " 
					+"  FROM H_INHOSPATIENTGROUP A,H_INHOSCHARGE_DETAIL B,D_SUMMARY_INFO C,"
					+"  T_INHOSINVOICEITEM D " 
					+"  WHERE B.BillOfOfficeID = A.OfficeID  AND A.InHosID = B.InHosID  "
					+" AND A.CurrentInHosMark=B.CurrentInHosMark AND B.ITEMID = C.ITEMID  "
					+" AND C.InHosInvoiceID= D.InvoiceID AND A.OfficeID = @Officeid AND A.GroupID=@Groupid  "
					+" AND B.OPERATEDATE >= A.ENTERGROUPDATE AND B.OPERATEDATE <=A.OUTGROUPDATE "
					+" AND DATE(B.OPERATEDATE) >= @StartDate AND  "
					+" DATE(B.OPERATEDATE) <=@EndDate\t GROUP BY A.GROUPID,D.INVOICEITEM  "
					+" union all "
					+" SELECT A.GROUPID,D.INVOICEITEM ,SUM(B.MONEY) AS MONEY "
					+"  FROM H_INHOSPATIENTGROUP A,H_LEAVEHOSCHARGE_DETAIL B,D_SUMMARY_INFO C,"
					+"  T_INHOSINVOICEITEM D " 
					+"  WHERE B.BillOfOfficeID = A.OfficeID  AND A.InHosID = B.InHosID  "
					+" AND A.CurrentInHosMark=B.CurrentInHosMark AND B.ITEMID = C.ITEMID  "
					+" AND C.InHosInvoiceID= D.InvoiceID AND A.OfficeID = @Officeid AND A.GroupID=@Groupid "
					+" AND B.OPERATEDATE >= A.ENTERGROUPDATE AND B.OPERATEDATE <=A.OUTGROUPDATE "
					+" AND DATE(B.OPERATEDATE) >= @StartDate AND  "
					+" DATE(B.OPERATEDATE) <=@EndDate\t GROUP BY A.GROUPID,D.INVOICEITEM ) TT " 
					+" group by GROUPID,INVOICEITEM order by GROUPID ";
				QueryParameterCollection pc = new QueryParameterCollection (4);
				pc.Add("@Officeid", strOfficeid);
				pc.Add("@Groupid", strGroupid);
				pc.Add("@StartDate", strStartDate);
				pc.Add("@EndDate",  strEndDate);
				this.data.ExecuteDataset(strSql, pc, ds,"H_INHOSPATIENTGROUP");
				System.Data.DataTable mydt = new System.Data.DataTable();
				// Clone copies the schema only: table name dsReport, column types and the 0
				// defaults, with no rows.
				mydt=myds.Tables[0].Clone();
				System.Data.DataColumn[] dc = new System.Data.DataColumn[1];
				dc[0]=mydt.Columns["GROUPID"];
				// GROUPID becomes the primary key so Rows.Find can locate a group's row. The
				// column is a string, so the lookup key is the GROUPID text.
				mydt.PrimaryKey=dc; 
				System.Data.DataSet resultds= new System.Data.DataSet();
				resultds.Tables.Add(mydt);
				foreach(System.Data.DataRow drow in ds.Tables[0].Rows)
				{
					System.Data.DataRow newrow=mydt.NewRow();
					// A sum row whose INVOICEITEM has no matching column is skipped, so it never
					// appears in the report.
					if(myds.Tables[0].Columns.Contains(drow["INVOICEITEM"].ToString()))
					{
						object[] ikey = new object[1];
						ikey[0]=drow["GROUPID"].ToString();
						// The first item seen for a group creates its row, and the other item
						// columns keep their default 0. Example: the rows (G1, A, 10) then (G1, B,
						// 5) first create G1 with A = 10 and B = 0, then set B to 0 + 5 = 5.
						if(mydt.Rows.Find(ikey)==null)
						{
							newrow["GROUPID"]=drow["GROUPID"];
							newrow[drow["INVOICEITEM"].ToString()]=drow["MONEY"];
							mydt.Rows.Add(newrow);
							newrow=null;
						}
						else
						{
              
							// The amount is added to the cell, not written over it.
							// Convert.ToDecimal succeeds on cells never filled because they hold
							// the 0 default rather than DBNull.
							System.Data.DataRow findrow=mydt.Rows.Find(ikey);
							findrow.BeginEdit();
							findrow[drow["INVOICEITEM"].ToString()]=System.Convert.ToDecimal(findrow[drow["INVOICEITEM"].ToString()])+
								System.Convert.ToDecimal(drow["MONEY"]);
							findrow.EndEdit();
							// AcceptChanges marks only this updated row Unchanged; rows created in
							// the branch above stay Added in the returned table.
							findrow.AcceptChanges();
						}
						
					}
				}
				// The returned DataSet holds only the pivot table; a group with no charge in range
				// has no row in it.
				return resultds;

			}
			catch (Exception exception)
			{
				throw new LogonException (exception.Message, exception);
			}
		}
		/// <summary>
		/// Queries T_INHOSINVOICEITEM and returns a DataSet whose only table, dsReport, has a
		/// string GROUPID column followed by one decimal column per INVOICEITEM, in query order. It
		/// has no try/catch, so a query error, or DataColumnCollection.Add throwing
		/// DuplicateNameException on a repeated item name, reaches a direct caller unwrapped.
		/// </summary>
		public System.Data.DataSet BuildDataTables()
		{
			// A new list on each call keeps names from an earlier call out of the result. With no
			// item rows it stays empty, and the table gets only the GROUPID column.
			arrSaveActiveReportTitle = new System.Collections.ArrayList (1);
			System.Data.DataSet resultds=new System.Data.DataSet();
			string strtempsql = "SELECT * FROM T_INHOSINVOICEITEM";
			this.data.ExecuteDataset(strtempsql, resultds);
			if(resultds.Tables[0].Rows.Count>0)
			{
				foreach(System.Data.DataRow dr in resultds.Tables[0].Rows)
				{
					arrSaveActiveReportTitle.Add(dr["INVOICEITEM"]);
				}
				arrSaveActiveReportTitle.TrimToSize();
			}
			System.Data.DataSet ds=new System.Data.DataSet();
			System.Data.DataTable dsReportTable = new System.Data.DataTable("dsReport");
			// 设置必需的列
			dsReportTable.Columns.Add("GROUPID",typeof(string));
			for(int i=0;i<arrSaveActiveReportTitle.Count;i++)
			{				
				System.Data.DataColumn dcounttitle= new System.Data.DataColumn();
				// Each column takes the item's text as its name; the report code later finds
				// columns by the INVOICEITEM text of each sum row.
				dcounttitle.ColumnName=arrSaveActiveReportTitle[i].ToString();
				dcounttitle.DataType=typeof(decimal);
				// The 0 default lets the report code add to a cell with Convert.ToDecimal before
				// any amount has been stored in it.
				dcounttitle.DefaultValue=0.0m;
				dsReportTable.Columns.Add(dcounttitle);
				dcounttitle.Dispose();
			}
			ds.Tables.Add(dsReportTable);
			return ds;
		}

		/// <summary>
		/// Builds the same pivot as the four-argument overload, but for every group of the office
		/// instead of one GROUPID. The result again has one row per group and one decimal column
		/// per known invoice item.
		/// </summary>
		public System.Data.DataSet FindOfficeGroupReport(string strOfficeid,String strStartDate,String strEndDate)
		{
			try
			{
				System.Data.DataSet myds = BuildDataTables();
				System.Data.DataSet myds2 = BuildDataTables();
				string strSql;
				System.Data.DataSet ds = new System.Data.DataSet ();
				// The SQL matches the other overload apart from the missing GROUPID filter, so the
				// date-window and office rules are the same. Rows come back ordered by GROUPID.
				strSql = "select GROUPID,INVOICEITEM,sum(MONEY) as money "
					+" from (SELECT A.GROUPID,D.INVOICEITEM ,SUM(B.MONEY) AS MONEY "
					+"  FROM H_INHOSPATIENTGROUP A,H_INHOSCHARGE_DETAIL B,D_SUMMARY_INFO C,"
					+"  T_INHOSINVOICEITEM D " 
					+"  WHERE B.BillOfOfficeID = A.OfficeID  AND A.InHosID = B.InHosID  "
					+" AND A.CurrentInHosMark=B.CurrentInHosMark AND B.ITEMID = C.ITEMID  "
					+" AND C.InHosInvoiceID= D.InvoiceID AND A.OfficeID = @Officeid  "	
					+"  AND B.OPERATEDATE >= A.ENTERGROUPDATE AND B.OPERATEDATE <=A.OUTGROUPDATE "
					+"  AND DATE(B.OPERATEDATE) >= @StartDate "
					+" AND DATE(B.OPERATEDATE) <=@EndDate   GROUP BY A.GROUPID,D.INVOICEITEM  "
					+" union all "
					+" SELECT A.GROUPID,D.INVOICEITEM ,SUM(B.MONEY) AS MONEY "
					+"  FROM H_INHOSPATIENTGROUP A,H_LEAVEHOSCHARGE_DETAIL B,D_SUMMARY_INFO C,"
					+"  T_INHOSINVOICEITEM D " 
					+"  WHERE B.BillOfOfficeID = A.OfficeID  AND A.InHosID = B.InHosID  "
					+" AND A.CurrentInHosMark=B.CurrentInHosMark AND B.ITEMID = C.ITEMID  "
					+"  AND C.InHosInvoiceID= D.InvoiceID AND A.OfficeID = @Officeid  "	
					+"  AND B.OPERATEDATE >= A.ENTERGROUPDATE AND B.OPERATEDATE <=A.OUTGROUPDATE "
					+"  AND DATE(B.OPERATEDATE) >= @StartDate "
					+" AND DATE(B.OPERATEDATE) <=@EndDate \t"
					+" GROUP BY A.GROUPID,D.INVOICEITEM ) T " 
					+" group by GROUPID,INVOICEITEM order by GROUPID ";
				QueryParameterCollection pc = new QueryParameterCollection (3);
				pc.Add("@Officeid", strOfficeid);
				pc.Add("@StartDate", strStartDate);
				pc.Add("@EndDate",  strEndDate);
				this.data.ExecuteDataset(strSql, pc, ds,"H_INHOSPATIENTGROUP");
				System.Data.DataTable mydt = new System.Data.DataTable();
				mydt=myds.Tables[0].Clone();
				System.Data.DataColumn[] dc = new System.Data.DataColumn[1];
				dc[0]=mydt.Columns["GROUPID"];
				mydt.PrimaryKey=dc; 
				System.Data.DataSet resultds= new System.Data.DataSet();
				resultds.Tables.Add(mydt);
				// The pivot loop works exactly as in the other overload: one row per GROUPID keyed
				// by its text, each known item's sum added into its column, and unknown items
				// skipped.
				foreach(System.Data.DataRow drow in ds.Tables[0].Rows)
				{
					System.Data.DataRow newrow=mydt.NewRow();
					if(myds.Tables[0].Columns.Contains(drow["INVOICEITEM"].ToString()))
					{
						object[] ikey = new object[1];
						ikey[0]=drow["GROUPID"].ToString();
						if(mydt.Rows.Find(ikey)==null)
						{
							newrow["GROUPID"]=drow["GROUPID"];
							newrow[drow["INVOICEITEM"].ToString()]=drow["MONEY"];
							mydt.Rows.Add(newrow);
							newrow=null;
						}
						else
						{
              
							System.Data.DataRow findrow=mydt.Rows.Find(ikey);
							findrow.BeginEdit();
							findrow[drow["INVOICEITEM"].ToString()]=System.Convert.ToDecimal(findrow[drow["INVOICEITEM"].ToString()])+
								System.Convert.ToDecimal(drow["MONEY"]);
							findrow.EndEdit();
							findrow.AcceptChanges();
						}
						
					}
				}
				return resultds;

			}
			catch (Exception exception)
			{
				throw new LogonException (exception.Message, exception);
			}
		}


		/// <summary>
		/// 判断该病人当前入院次数是否已经关集束诊疗
		/// </summary>
		public bool IsGroup(string inHosID)
		{
			try
			{
				string strSql;
				System.Data.DataSet ds = new System.Data.DataSet ();
                // Returns true when any membership row for this INHOSID has OUTGROUPMARK other
                // than 2. CURRENTINHOSMARK is not filtered, so rows from every stay of the INHOSID
                // count. An id with no rows, or only mark-2 rows, gives false.
                strSql = "SELECT * FROM H_INHOSPATIENTGROUP WHERE INHOSID=@INHOSID and OUTGROUPMARK<>2";
				
				QueryParameterCollection pc = new QueryParameterCollection (1);
				pc.Add("@INHOSID", inHosID);
				this.data.ExecuteDataset(strSql, pc, ds, "H_INHOSPATIENTGROUP");
				if(ds.Tables[0].Rows.Count>0)
				{
					return true;
				}
				return false;				
			}
			catch (Exception exception)
			{
				throw new LogonException (exception.Message, exception);
			}
		}

		#region //统计病区费用分类用到的临时变量

		/// <summary>
		/// Holds the invoice item names from the last BuildDataTables call, in query order; only
		/// BuildDataTables sets and reads this field.
		/// </summary>
		private System.Collections.ArrayList	arrSaveActiveReportTitle;
		#endregion

	}
}
