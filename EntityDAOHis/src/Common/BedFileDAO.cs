/*
 * Reads and writes hospital bed records in the H_BED_FILE table through an injected IDataAccess,
 * joining T_OFFICE for office names and moving a bed's H_BED_ROLLITEM rows along with it when the
 * bed changes office. The DataSet-based writes walk the H_BED_FILE table of a DataSet and pick
 * INSERT, UPDATE or DELETE from each row's RowState, binding columns by name through SqlStruct and
 * ParamField. The other methods bind plain values through QueryParameterCollection. Each read
 * fills a new BedFileData or DataSet, so calls share no result. The only state is the data-access
 * object and logger set by the one-argument constructor. Many writes treat zero affected rows as
 * failure, and every catch rethrows a new LogonException or Exception with the same message.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OracleClient;
using EntityData.His.Common;
using Sylatro;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using Sylatro.LoggingService;

namespace EntityDAO.His.Common
{
	/// <summary>
	/// BedFileDAO 的摘要说明。
	/// </summary>
	public class BedFileDAO:IEntityDAO
	{
		

		/// <summary>
		/// Runs every SQL statement; it stays null after the parameterless constructor, so any
		/// method that queries then fails and the failure comes back wrapped by that method's
		/// catch.
		/// </summary>
		private IDataAccess data = null;
		/// <summary>
		/// Only the three-argument updateBedState writes to it, logging the statement and values
		/// just before it throws.
		/// </summary>
		private LogService log = null;
		
		#region 构造函数
		/// <summary>
		/// Leaves both fields null, so callers must use the IDataAccess overload before running any
		/// query.
		/// </summary>
		public BedFileDAO() {}

		public BedFileDAO(IDataAccess data)
		{
			this.data = data;
			this.log = LogService.Createinstance("");
		}
		#endregion
        #region 新增
		/// <summary>
		/// Inserts only the rows whose RowState is Added; Modified, Deleted and Unchanged rows are
		/// skipped. Each ParamField pairs a bind name with the column read from the row given to
		/// ExecuteNonQuery. Row states are not accepted here, so the caller decides when to call
		/// AcceptChanges.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
                
				ss.SqlString = "INSERT INTO H_BED_FILE (OFFICEID,BEDID,BEDTYPE,BEDSTATE,ADDBED,ROLLITEM,BEDISUSE,FIXEDCHARGE) VALUES (:OFFICEID,:BEDID,:BEDTYPE,:BEDSTATE,:ADDBED,:ROLLITEM,:BEDISUSE,:FIXEDCHARGE)";
				ss.ParamFields = new ParamField[]
				{new ParamField(":OFFICEID","OFFICEID"),
				 new ParamField(":BEDID","BEDID"),
                 new ParamField(":BEDTYPE","BEDTYPE"),
				 new ParamField(":BEDSTATE","BEDSTATE"),
				 new ParamField(":ADDBED","ADDBED"),
				 new ParamField(":ROLLITEM","ROLLITEM"),
				 new ParamField(":BEDISUSE","BEDISUSE"),
				 new ParamField(":FIXEDCHARGE","FIXEDCHARGE")
				};
				int intRowsAffected;
				// Each row runs its own statement; when one insert affects zero rows the exception
				// stops the loop, and inserts of earlier rows have already been sent.
				foreach( DataRow dataRow in entityData.Tables["H_BED_FILE"].Rows)
				{
					if( dataRow.RowState == DataRowState.Added)
					{
						intRowsAffected = data.ExecuteNonQuery(dataRow, ss);
						if( intRowsAffected == 0)
						{
							throw(new LogonException("床位档案没有新增成功！"));
						}
					}
				}
			}
			catch(Exception e)
			{
				// The LogonException thrown inside the loop is caught here too and wrapped once
				// more, so callers see the same message with the first exception as
				// InnerException.
				throw new LogonException(e.Message,e);
			}
		}
        #endregion
        #region 更新
		/// <summary>
		/// Writes the pending changes of H_BED_FILE according to RowState; Unchanged rows never
		/// appear because only GetChanges output is walked.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				// GetChanges returns null when nothing changed, so an unchanged DataSet is a
				// no-op. The loop takes its own GetChanges copy, so the row states of entityData
				// itself are left for the caller to accept.
				if(null == entityData.GetChanges()) return;
				// ss is shared by all cases; each case sets both SqlString and ParamFields before
				// executing, so settings from the previous row never carry over.
				SqlStruct ss = new SqlStruct();
				int intRowsAffected;
				#region 遍历行集
				foreach( DataRow dataRow in entityData.GetChanges().Tables["H_BED_FILE"].Rows)
				{
					switch( dataRow.RowState)
					{
						case DataRowState.Added:
							// Same statement and bindings as insertEntity, so a change to the
							// column list has to be made in both places.
							ss.SqlString = "INSERT INTO H_BED_FILE (OFFICEID,BEDID,BEDTYPE,BEDSTATE,ADDBED,ROLLITEM,BEDISUSE,FIXEDCHARGE) VALUES (:OFFICEID,:BEDID,:BEDTYPE,:BEDSTATE,:ADDBED,:ROLLITEM,:BEDISUSE,:FIXEDCHARGE)";
							ss.ParamFields = new ParamField[]
							{new ParamField(":OFFICEID","OFFICEID"),
								 new ParamField(":BEDID","BEDID"),
                                 new ParamField(":BEDTYPE","BEDTYPE"),
								 new ParamField(":BEDSTATE","BEDSTATE"),
								 new ParamField(":ADDBED","ADDBED"),
								 new ParamField(":ROLLITEM","ROLLITEM"),
								 new ParamField(":BEDISUSE","BEDISUSE"),
								 new ParamField(":FIXEDCHARGE","FIXEDCHARGE")
							};
							intRowsAffected = data.ExecuteNonQuery(dataRow, ss);
							if( intRowsAffected == 0)
							{
								throw(new LogonException("床位档案没有新增成功！"));
							}
							break;
						case DataRowState.Deleted:
							// Deletes by key only; H_BED_ROLLITEM rows of the bed are not touched
							// here.
							ss.SqlString = "DELETE FROM H_BED_FILE WHERE OFFICEID=:OFFICEID AND BEDID=:BEDID";
							ss.ParamFields = new ParamField[]
							{new ParamField(":OFFICEID","OFFICEID"),
							 new ParamField(":BEDID","BEDID")
							};
							// A Deleted row has no current values to read, so RejectChanges turns
							// this copied row back to Unchanged with its original OFFICEID and
							// BEDID, which the DELETE then binds. Only the GetChanges copy is
							// affected, not entityData.
							dataRow.RejectChanges();
							intRowsAffected = data.ExecuteNonQuery(dataRow, ss);
							if( intRowsAffected == 0)
							{
								throw(new LogonException("床位档案没有删除成功！"));
							}
							break;
						case DataRowState.Modified:
							// BEDISUSE is not written here; the use flag is changed through
							// UpdateBedUseState, updateBedState and UpdateBedUsingMark. OFFICEID
							// and BEDID only locate the row; moving a bed to another office goes
							// through updateEntityBedFile.
							ss.SqlString ="UPDATE H_BED_FILE SET BEDTYPE=:BEDTYPE,BEDSTATE=:BEDSTATE,ADDBED=:ADDBED,ROLLITEM=:ROLLITEM,FIXEDCHARGE=:FIXEDCHARGE WHERE OFFICEID=:OFFICEID AND BEDID=:BEDID";
							ss.ParamFields = new ParamField[]
							{
								new ParamField(":BEDTYPE","BEDTYPE"),
								new ParamField(":BEDSTATE","BEDSTATE"),
								new ParamField(":ADDBED","ADDBED"),
								new ParamField(":ROLLITEM","ROLLITEM"),
								new ParamField(":FIXEDCHARGE","FIXEDCHARGE"),
								new ParamField(":OFFICEID","OFFICEID"),
								new ParamField(":BEDID","BEDID")
							};

							intRowsAffected = data.ExecuteNonQuery(dataRow, ss);
							if( intRowsAffected == 0)
							{
								throw(new LogonException("床位档案没有更新成功！"));
							}
							break;
					}
				}
				#endregion
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#region 床位科室转移  手工修改

		/// <summary>
		/// 床位科室转移  手工修改
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntityBedFile(DataSet entityData)
		{
			try
			{
				if(null == entityData.GetChanges()) return;
                QueryParameterCollection parameters = null;
                // SET takes the current OFFICEID and WHERE the Original one, so the row is found
                // under its old office. Example: bed 12 changed in the DataSet from office A to B
                // binds OLDOFFICEID A and OFFICEID B, turning the row A/12 into B/12. BEDTYPE is
                // not written.
                string sqlstr = "UPDATE H_BED_FILE SET OFFICEID=:OFFICEID,BEDSTATE=:BEDSTATE,ADDBED=:ADDBED,ROLLITEM=:ROLLITEM,FIXEDCHARGE=:FIXEDCHARGE WHERE OFFICEID=:OLDOFFICEID AND BEDID=:BEDID";
                parameters = new QueryParameterCollection(8);
				int intRowsAffected;
                // Every changed row is treated as a move: an Added row has no Original version and
                // a Deleted row no current one, so either lookup throws and ends as a
                // LogonException.
                foreach (DataRow dataRow in entityData.GetChanges().Tables["H_BED_FILE"].Rows)
                {
                    // One collection serves all rows, so it is cleared before the seven values of
                    // the next row are added.
                    parameters.Clear();
                    parameters.Add(":OFFICEID", dataRow["OFFICEID"]);
                    parameters.Add(":BEDSTATE", dataRow["BEDSTATE"]);
                    parameters.Add(":ADDBED", dataRow["ADDBED"]);
                    parameters.Add(":ROLLITEM", dataRow["ROLLITEM"]);
                    parameters.Add(":FIXEDCHARGE", dataRow["FIXEDCHARGE"]);
                    parameters.Add(":OLDOFFICEID", dataRow["OFFICEID", DataRowVersion.Original]);
                    parameters.Add(":BEDID", dataRow["BEDID"]);
                    intRowsAffected = data.ExecuteNonQuery(sqlstr, parameters);
                    if (intRowsAffected == 0)
                    {
                        throw (new LogonException("床位档案没有更新成功！"));
                    }
                }
				// Runs only after every H_BED_FILE update succeeded, moving each bed's
				// H_BED_ROLLITEM rows from the original office to the new one; zero affected rows
				// is not checked here.
				string BedRollSql = "UPDATE H_BED_ROLLITEM SET OFFICEID=:OFFICEID WHERE OFFICEID=:OLDOFFICEID AND BEDID=:BEDID";
                QueryParameterCollection rollinParams = new QueryParameterCollection(3);
                // Takes a fresh GetChanges copy holding the same rows as the first loop, since
                // entityData is not changed in between.
                foreach (DataRow dataRow in entityData.GetChanges().Tables["H_BED_FILE"].Rows)
                {
                    rollinParams.Clear();
                    rollinParams.Add(":OFFICEID", dataRow["OFFICEID"]);
                    rollinParams.Add(":OLDOFFICEID", dataRow["OFFICEID", DataRowVersion.Original]);
                    rollinParams.Add(":BEDID", dataRow["BEDID"]);
                    intRowsAffected = data.ExecuteNonQuery(BedRollSql, rollinParams);
                }
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		#endregion
		
		#region 按床位号转移科室
		/// <summary>
		/// 按床位号转移科室
		/// </summary>
		/// <param name="officeID"></param>
		/// <param name="bedID"></param>
		public void updateEntityBedFile_xhw(string officeID, string bedID)
		{
			try
			{
                QueryParameterCollection parameters = null;
				// Matches by BEDID alone, so every H_BED_FILE row with that bed number is moved to
				// officeID, whatever office it was in.
				string sqlstr = "UPDATE H_BED_FILE SET OFFICEID=:OFFICEID WHERE BEDID=:BEDID";
                parameters = new QueryParameterCollection(2);
                //参数设置
                parameters.Add(":OFFICEID", officeID);
                parameters.Add(":BEDID", bedID);
				//执行更新操作
                int inlngRowsAffected = data.ExecuteNonQuery(sqlstr, parameters);
				if(inlngRowsAffected == 0)
				{
					throw(new LogonException("床位档案没有更新成功！"));
				}
				// Runs only after the bed update matched at least one row, and also matches
				// H_BED_ROLLITEM by BEDID alone.
				string intsqlstr_1 = "UPDATE H_BED_ROLLITEM SET OFFICEID=:OFFICEID WHERE BEDID=:BEDID";
                QueryParameterCollection intparameters1 = new QueryParameterCollection(2);
                //参数设置
                intparameters1.Add(":OFFICEID", officeID);
                intparameters1.Add(":BEDID", bedID);
				//执行更新操作
                inlngRowsAffected = data.ExecuteNonQuery(intsqlstr_1, intparameters1);
				// A bed with no H_BED_ROLLITEM rows is accepted, as in updateEntityBedFile.
				if(inlngRowsAffected < 0)
				{
					throw(new LogonException("床位档案明细没有更新成功！"));
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion
		
      
        #endregion
        #region 删除
        /// <summary>
        /// Deletes every row of the H_BED_FILE table whatever its RowState, keyed by OFFICEID and
        /// BEDID. A bed missing from the database affects zero rows and throws, stopping at that
        /// row after earlier deletes have run.
        /// </summary>
        public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct ss = new SqlStruct();
				ss.SqlString = "DELETE FROM H_BED_FILE WHERE OFFICEID=:OFFICEID AND BEDID=:BEDID";
				ss.ParamFields = new ParamField[]
				{new ParamField(":OFFICEID","OFFICEID"),
				 new ParamField(":BEDID","BEDID")
				};
				int intRowsAffected;
				foreach( DataRow dataRow in entityData.Tables["H_BED_FILE"].Rows)
				{
					intRowsAffected = data.ExecuteNonQuery(dataRow, ss);
					if( intRowsAffected == 0)
					{
						throw(new LogonException("床位档案没有删除成功！"));
					}
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
        #endregion
        #region 主键查找数据模型
        public DataSet FindByPrimaryKey(object strKeyValue)
		{	
			return null;
		}
		#endregion
		#region 改变床位使用状态
		/// <summary>
		/// 改变床位使用状态
		/// </summary>
		/// <param name="entityData"></param>
		public void UpdateBedUseState(DataSet entityData)
		{
			SqlStruct ss = new SqlStruct();
			try
			{
				// There is no GetChanges null check here; with no pending changes the dereference
				// fails and surfaces as a LogonException.
				foreach( DataRow dataRow in entityData.GetChanges().Tables["H_BED_FILE"].Rows)
				{
					// Sets BEDISUSE only where the stored value is still 0, so a bed already
					// marked in use matches no row and the exception below is raised. Example: two
					// callers marking the same bed: the first changes 1 row, the second finds
					// BEDISUSE no longer 0, gets 0 and fails.
					ss.SqlString ="UPDATE H_BED_FILE SET BEDISUSE=:BEDISUSE WHERE OFFICEID=:OFFICEID AND BEDID=:BEDID AND BEDISUSE = 0";
					ss.ParamFields = new ParamField[]
					{
						new ParamField(":BEDISUSE","BEDISUSE"),
						new ParamField(":OFFICEID","OFFICEID"),
						new ParamField(":BEDID","BEDID")
					};
					
					int inlngRowsAffected = data.ExecuteNonQuery(dataRow, ss);
					if( inlngRowsAffected == 0)
					{
						throw(new LogonException("床位档案没有更新成功！"));
					}
				}
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion
		#region 主键查找数据模型

		/// <summary>
		/// 主键查找数据模型
		/// </summary>
		/// <param name="KeyValue">主键数组</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{	
			try
			{
                string strSql = "";
				//构造SQL语句
                QueryParameterCollection parameters = null;
				//转换参数
                EntityData.His.Common.BedFileData bedFiledata = new EntityData.His.Common.BedFileData();
				//数据填充
				strSql = "SELECT * FROM H_BED_FILE WHERE OFFICEID=:OFFICEID AND BEDID=:BEDID";
				parameters = new QueryParameterCollection(2);

                // KeyValue must hold the office ID at index 0 and the bed ID at index 1; a shorter
                // list throws ArgumentOutOfRangeException, which the catch rewraps.
                parameters.Add(":OFFICEID", KeyValue[0]);
                parameters.Add(":BEDID", KeyValue[1]);

                data.ExecuteDataset(strSql, parameters, bedFiledata, "H_BED_FILE");

				return bedFiledata;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion
		#region FindAll
		/// <summary>
		/// FindAll

		/// </summary>
		/// <returns>OK</returns>
		public DataSet FindAll()
		{	
			try
			{
				// The inner join with T_OFFICE adds the OFFICE name column, and a bed whose
				// OFFICEID has no T_OFFICE row is left out of the result.
				string strSql = "SELECT A.BEDID, A.OFFICEID, A.BEDSTATE, A.ADDBED, A.ROLLITEM,A.BEDISUSE,A.FIXEDCHARGE,A.BEDTYPE,B.OFFICE FROM H_BED_FILE A, T_OFFICE B  WHERE A.OFFICEID = B.OFFICEID ";
				EntityData.His.Common.BedFileData bedFiledata = new EntityData.His.Common.BedFileData();
				data.ExecuteDataset(strSql, bedFiledata, "H_BED_FILE");
				return bedFiledata;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion

		#region 通过科室名称得到对应所有床位记录
		/// <summary>
		/// 通过科室名称得到对应所有床位记录
		/// </summary>
		/// <param name="officeName">科室名称</param>
		/// <returns>OK</returns>
		public DataSet FindSameOfficeBed(Object officeName)
		{	
			try
			{
                string strSql = "";
                QueryParameterCollection parameters = null;
				EntityData.His.Common.BedFileData bedFiledata = new EntityData.His.Common.BedFileData();
				// Filters by office name through the join, not by ID, so a name shared by several
				// T_OFFICE rows returns the beds of all of them; SELECT * returns the columns of
				// both tables, ordered by BEDID.
				strSql = "SELECT * FROM H_BED_FILE INNER JOIN T_OFFICE ON H_BED_FILE.OFFICEID=T_OFFICE.OFFICEID AND T_OFFICE.OFFICE =:FICENAME ORDER BY H_BED_FILE.BEDID";
                parameters = new QueryParameterCollection(1);
                parameters.Add(":FICENAME",officeName);
                data.ExecuteDataset(strSql,parameters,bedFiledata,"H_BED_FILE");
				return bedFiledata;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion

		#region 通过科室ID得到空闲床位数据主键ID
		/// <summary>
		/// 根据科室ID得到空闲床位数据
		/// </summary>
		/// <param name="officeID">科室代码</param>
		/// <returns></returns>
		public DataSet FindByOffice(string officeID)
		{	
			try
			{
                string strSql = "";
				//构造SQL语句
                QueryParameterCollection parameters = null;

				// Keeps beds of the office with BEDSTATE 1 and BEDISUSE 0, the same pair of
				// conditions the prefix searches and FindBedCount use.
				strSql = "SELECT *  FROM H_BED_FILE A WHERE OFFICEID=:OFFICEID AND BEDSTATE=1 AND BEDISUSE=0";
				EntityData.His.Common.BedFileData bedFiledata = new EntityData.His.Common.BedFileData();
				//数据填充
				parameters = new QueryParameterCollection(1);
                parameters.Add(":OFFICEID", officeID);
                data.ExecuteDataset(strSql, parameters, bedFiledata, "H_BED_FILE");

				return bedFiledata;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 根据科室ID得到床位数据
		/// </summary>
		/// <param name="officeID">科室代码</param>
		/// <returns></returns>
		public DataSet FindByOfficeID(string officeID)
		{	
			try
			{
                string strSql = "";
				//构造SQL语句
                QueryParameterCollection parameters = new QueryParameterCollection(1);				
				// Unlike FindByOffice, beds with any BEDISUSE are included, the rows are sorted by
				// BEDID and they go into a plain DataSet with no table name passed.
				strSql = "SELECT * FROM H_BED_FILE A WHERE OFFICEID=:OFFICEID AND BEDSTATE=1 ORDER BY A.BEDID";
				DataSet bedFiledata = new DataSet();
				//数据填充
                parameters.Add(":OFFICEID", officeID);
                data.ExecuteDataset(strSql, parameters, bedFiledata);
				return bedFiledata;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion

		#region 通过床位得到空闲床位
		public DataSet FindByBedID(string officeID,string bedID)
		{	
			try
			{
                string strSql = "";
				//构造SQL语句
                QueryParameterCollection parameters = null;
				EntityData.His.Common.BedFileData bedFiledata = new EntityData.His.Common.BedFileData();
				// Returns the bed for this office and bed number without filtering on BEDSTATE or
				// BEDISUSE.
				strSql = "SELECT * FROM H_BED_FILE WHERE OFFICEID=:OFFICEID AND BEDID=:BEDID ";

                parameters = new QueryParameterCollection(2);
                parameters.Add(":OFFICEID", officeID);
                parameters.Add(":BEDID", bedID);

                data.ExecuteDataset(strSql, parameters, bedFiledata, "H_BED_FILE");
				return bedFiledata;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		#endregion
		#region 床位费自定义功能
		
		#region FindByPrimaryKeyCustom
		
		/// <summary>
		/// 床位费自定义功能
		/// </summary>
		/// <param name="OfficeID">科室Id</param>
		/// <returns>OK</returns>
		public DataSet FindBedIDByOfficeCustom(string OfficeID , string BedID)
		{	
			try
			{
                string strSql = "";
				//构造SQL语句
                QueryParameterCollection parameters = null;
				EntityData.His.Common.BedFileData bedFiledata = new EntityData.His.Common.BedFileData();

				// BEDID is matched as a prefix because '%' is appended in SQL: BedID '3' matches
				// '3', '30' and '301'. A null BedID is bound as an empty string, which Oracle
				// treats as NULL, and NULL || '%' yields '%', so every bed of the office with
				// BEDSTATE 1 and BEDISUSE 0 is returned.
				strSql = "SELECT DISTINCT T_OFFICE.OFFICE,H_BED_FILE.OFFICEID,H_BED_FILE.BEDID,H_BED_FILE.OFFICEID, H_BED_FILE.BEDSTATE, H_BED_FILE.ADDBED,H_BED_FILE.ROLLITEM,H_BED_FILE.BEDISUSE,H_BED_FILE.FIXEDCHARGE,H_BED_FILE.BEDTYPE " +
					"FROM T_OFFICE,H_BED_FILE WHERE  H_BED_FILE.OFFICEID=:OFFICEID AND T_OFFICE.OFFICEID=H_BED_FILE.OFFICEID AND H_BED_FILE.BEDID LIKE :BEDID || '%' AND H_BED_FILE.BEDSTATE=1 AND H_BED_FILE.BEDISUSE=0";

				parameters = new QueryParameterCollection(2);
                parameters.Add(":OFFICEID", OfficeID);
                parameters.Add(":BEDID", BedID ?? string.Empty);

                data.ExecuteDataset(strSql, parameters, bedFiledata, "H_BED_FILE");
                return bedFiledata;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion
        #region FindBedIDByOperatorIDCustom
		
		/// <summary>
		/// 医要根据OperatorID得到BedID
		/// </summary>
		/// <param name="OperatorID">OperatorID</param>
		/// <returns>dataset</returns>
		public DataSet FindBedIDByOperatorID(string OperatorID , string BedID)
		{	
			try
			{
                string strSql = "";
				//构造SQL语句
                QueryParameterCollection parameters = null;
				EntityData.His.Common.BedFileData bedFiledata = new EntityData.His.Common.BedFileData();
				// Same prefix match and null handling as FindBedIDByOfficeCustom, but the offices
				// come from the T_OFFICEATTACH rows of the operator, so beds of every office
				// linked to OperatorID are returned together.
				strSql = "SELECT DISTINCT T_OFFICE.OFFICE,H_BED_FILE.OFFICEID,H_BED_FILE.BEDID, H_BED_FILE.BEDSTATE, H_BED_FILE.ADDBED,H_BED_FILE.ROLLITEM,H_BED_FILE.BEDISUSE,H_BED_FILE.FIXEDCHARGE,H_BED_FILE.BEDTYPE " +
					"FROM T_OFFICE,H_BED_FILE WHERE  H_BED_FILE.OFFICEID in (select OFFICEID from T_OFFICEATTACH where OPERATORID=:OPERATORID) AND T_OFFICE.OFFICEID=H_BED_FILE.OFFICEID AND H_BED_FILE.BEDID LIKE :BEDID || '%' AND H_BED_FILE.BEDSTATE=1 AND H_BED_FILE.BEDISUSE=0";

				parameters = new QueryParameterCollection(2);
				parameters.Add(":OPERATORID", OperatorID);
				parameters.Add(":BEDID", BedID ?? string.Empty);

                data.ExecuteDataset(strSql, parameters, bedFiledata, "H_BED_FILE");

                return bedFiledata;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion
		#region 通过科室和床位得到床位总数，只有0或者1
		public int FindBedCount(string OfficeID , string BedID)
		{	
			try
			{
                string strSql = "";
				//构造SQL语句
                QueryParameterCollection parameters = null;

				// Counts the exact bed only when it has BEDSTATE 1 and BEDISUSE 0, and the join
				// also requires its office to exist in T_OFFICE; Convert.ToInt32 turns the scalar
				// into an int.
				strSql ="SELECT COUNT(*) FROM T_OFFICE,H_BED_FILE WHERE  H_BED_FILE.OFFICEID=:OFFICEID AND T_OFFICE.OFFICEID=H_BED_FILE.OFFICEID AND H_BED_FILE.BEDID=:BEDID AND H_BED_FILE.BEDSTATE=1 AND H_BED_FILE.BEDISUSE=0";

                parameters = new QueryParameterCollection(2);
                parameters.Add(":OFFICEID", OfficeID);
                parameters.Add(":BEDID", BedID);

				return Convert.ToInt32(data.ExecuteScalar(strSql,parameters));			
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

        #endregion
        #region 通过科室和床位得到床位总数，只有0或者1(自定义科室)
        public int FindBedCount(string BedID)
        {
            try
            {
                string strSql = "";
                //构造SQL语句
                QueryParameterCollection parameters = null;

                // Counts by BEDID across all offices with the same state filter and no T_OFFICE
                // join, so a bed number used in two offices can give 2.
                strSql = "SELECT COUNT(*) FROM H_BED_FILE WHERE H_BED_FILE.BEDID=:BEDID AND H_BED_FILE.BEDSTATE=1 AND H_BED_FILE.BEDISUSE=0";

                parameters = new QueryParameterCollection(1);
                parameters.Add(":BEDID", BedID);

                return Convert.ToInt32(data.ExecuteScalar(strSql, parameters));
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
		#endregion

        #region 修改床位状态
        public void updateBedState(string officeID, string bedNum, int state)
        {
            string sqlstr = string.Empty;
            try
            {
                sqlstr = "UPDATE H_BED_FILE SET BEDISUSE =@BEDISUSE WHERE OFFICEID=@OFFICEID and BEDID=@BEDID";
                QueryParameterCollection sqlparams = new QueryParameterCollection(3);

                // state is written to BEDISUSE as given, with no range check; the queries in this
                // class test BEDISUSE against 0 and 1.
                sqlparams.Add("@BEDISUSE", state);
                sqlparams.Add("@OFFICEID", officeID);
                sqlparams.Add("@BEDID", bedNum);

                int intRowsAffected = data.ExecuteNonQuery(sqlstr, sqlparams);

                // Zero matched rows is logged as the statement and its three values joined by '|',
                // then thrown; the catch below wraps it in another Exception with the same
                // message.
                if (intRowsAffected <= 0)
                {
                    log.Info(sqlstr+"|"+officeID+"|"+bedNum+"|"+state);
                    throw (new Exception("科床号更新失败，请重试！"));
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion  
        #region 修改床位状态(根据bedid更新状态)
        public void updateBedState(string bedNum, int state)
        {
            string sqlstr = string.Empty;
            try
            {
                // Updates every row with this BEDID in any office and does not check the affected
                // count, so an unknown bed number passes without error.
                sqlstr = "UPDATE H_BED_FILE SET BEDISUSE =@BEDISUSE WHERE BEDID=@BEDID";
                QueryParameterCollection sqlparams = new QueryParameterCollection(2);

                sqlparams.Add("@BEDISUSE", state);
                sqlparams.Add("@BEDID", bedNum);
                data.ExecuteNonQuery(sqlstr, sqlparams);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion  
        #region 通过科室Id查找病区公用的床位（工号）
        /// <summary>
        /// 通过科室Id查找病区公用的床位（工号）
        /// </summary>
        /// <param name="officeID">科室Id</param>
        /// <returns>OK</returns>
        public DataSet FindTempBedByOfficeID(string officeID)
        {
            try
            {
                string strSql = "";
                //构造SQL语句
                QueryParameterCollection parameters = null;

                // Picks beds whose BEDID begins with a literal '+' and whose BEDISUSE is 0; the
                // '+' is part of the LIKE pattern, not a bind value, and the join ties rows to the
                // given office. Only BEDID, bedstate and rollitem are returned.
                strSql = "SELECT H_BED_FILE.BEDID,H_BED_FILE.bedstate,H_BED_FILE.rollitem FROM H_BED_FILE,t_office " +
                    "where H_BED_FILE.bedid like '+%' and t_office.OFFICEID=:OFFICEID and H_BED_FILE.bedisuse=0 and t_office.OFFICEID=H_BED_FILE.officeid";
                DataSet bedFiledata = new DataSet();
                parameters = new QueryParameterCollection(1);
                parameters.Add(":OFFICEID", officeID);
                data.ExecuteDataset(strSql, parameters, bedFiledata, "H_BED_FILE");
                return bedFiledata;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        #region 查找未收取床位费的床位 FindNotFixedChargeBedByOfficeID(string OfficeID)
        /// <summary>
        /// 查找未收取床位费的床位
        /// </summary>
        /// <param name="OfficeID"></param>
        /// <returns></returns>
        public DataSet FindNotFixedChargeBedByOfficeID(string OfficeID)
        {
            try
            {
                string strSql = "";
                EntityData.His.Common.BedFileData bedFiledata = new EntityData.His.Common.BedFileData();

                // Keeps beds of the office with BEDSTATE 1, BEDISUSE 1 and FIXEDCHARGE 0.
                strSql = "SELECT * FROM H_BED_FILE WHERE  H_BED_FILE.OFFICEID=:OFFICEID " +
                    "AND H_BED_FILE.BEDSTATE=1 AND H_BED_FILE.BEDISUSE=1 AND H_BED_FILE.FIXEDCHARGE = 0";

                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":OFFICEID", OfficeID);
                data.ExecuteDataset(strSql, parameters, bedFiledata, "H_BED_FILE");
                return bedFiledata;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        #region 更新床位数据 updateBed(string OldOfficeID,string BedId,string NewOfficeid)

        /// <summary>
        /// 更新床位数据
        /// </summary>
        /// <param name="OldOfficeID"></param>
        /// <param name="BedId"></param>
        /// <param name="NewOfficeid"></param>
        public void updateBed(string OldOfficeID, string BedId, string NewOfficeid)
        {
            string sqlstr = string.Empty;
            try
            {
                // SET takes the value bound as @OLDOFFICEID (OldOfficeID) and WHERE the one bound
                // as @NEWOFFICEID (NewOfficeid), so the bed currently under NewOfficeid is moved
                // to OldOfficeID. Example: updateBed("A", "12", "B") turns the row B/12 into A/12.
                sqlstr = "UPDATE H_BED_FILE SET OFFICEID=@OLDOFFICEID WHERE OFFICEID=@NEWOFFICEID AND BEDID=@BEDID";
                QueryParameterCollection sqlparams = new QueryParameterCollection(3);
                sqlparams.Add("@OLDOFFICEID", OldOfficeID);
                sqlparams.Add("@NEWOFFICEID", NewOfficeid);
                sqlparams.Add("@BEDID", BedId);
                int intRowsAffected = data.ExecuteNonQuery(sqlstr, sqlparams);

                // A zero count throws before H_BED_ROLLITEM is touched, so roll items move only
                // when the bed itself moved.
                if (intRowsAffected <= 0)
                {
                    throw (new Exception("病区科床号更新失败，请重试！"));
                }
                // Moves the matching H_BED_ROLLITEM rows the same way; zero rows here is accepted.
                sqlstr = "UPDATE H_BED_ROLLITEM SET OFFICEID=@OLDOFFICEID WHERE OFFICEID=@NEWOFFICEID AND BEDID=@BEDID";
                QueryParameterCollection sqlparams1 = new QueryParameterCollection(3);
                sqlparams1.Add("@OLDOFFICEID", OldOfficeID);
                sqlparams1.Add("@NEWOFFICEID", NewOfficeid);
                sqlparams1.Add("@BEDID", BedId);
                intRowsAffected = data.ExecuteNonQuery(sqlstr, sqlparams1);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion
        #region 更改病人占用的床位状态为未占用(自定义床位费) UpdateBedUsingMark(string BedID)

        /// <summary>
        /// 更改病人占用的床位状态为未占用(自定义床位费)
        /// </summary>
        /// <param name="BedID"></param>
        /// <returns></returns>
        public void UpdateBedUsingMark(string BedID)
        {
            try
            {
                string strSql = "";
                // Sets BEDISUSE to 0 for every row with this bed number in any office; an
                // unmatched BEDID is not reported.
                strSql = "UPDATE H_BED_FILE SET BEDISUSE=0 WHERE BEDID=:BEDID";
                
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":BEDID", BedID);
                data.ExecuteNonQuery(strSql,parameters);

             }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }
        #endregion
        #region  检查新的床位名在床位表里是否存在 IsNewBedIDUnique(string UpperBedID)

        /// <summary>
        /// 检查新的床位名在床位表里是否存在
        /// </summary>
        /// <param name="UpperBedID"></param>
        /// <returns></returns>
        public bool IsNewBedIDUnique(string UpperBedID)
        {
            try
            {
                string strSql = "";
                // UPPER is applied only to the stored BEDID, so the argument must already be upper
                // case; a lower-case argument never matches. Example: stored 'a12' and argument
                // 'A12' match, and the method returns false.
                strSql = "SELECT BEDID FROM H_BED_FILE WHERE UPPER(BEDID)=@BEDID";
                
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@BEDID", UpperBedID);
                object obj = data.ExecuteScalar(strSql, parameters);
                // ExecuteScalar gives null when no row matches, meaning the name is unused; a
                // DBNull or empty first BEDID converts to an empty string and also returns true.
                if (obj != null)
                {
                    string str = obj.ToString();

                    if (str == string.Empty || str == null)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else return true;
             }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }
        #endregion
        #region 取得所有带床位的科室
        /// <summary>
        /// 取得所有带床位的科室
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllBedOffice()
        {
            try
            {
                // Groups beds by office so BEDCOUNT is the number of H_BED_FILE rows per office;
                // an office with no beds forms no group and is absent.
                string strSql = " SELECT T_OFFICE.OFFICE,T_OFFICE.OFFICEID,T_OFFICE.CODENO,T_OFFICE.SPELLNO,T_OFFICE.CUSTOMNO,T_OFFICE.STROKENO,COUNT(BEDID) AS BEDCOUNT FROM H_BED_FILE,T_OFFICE " +
                " WHERE H_BED_FILE.OFFICEID = T_OFFICE.OFFICEID " +
                " GROUP BY T_OFFICE.OFFICE,T_OFFICE.OFFICEID,T_OFFICE.CODENO,T_OFFICE.SPELLNO,T_OFFICE.CUSTOMNO,T_OFFICE.STROKENO ";
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        #region 取得科室下床位在使用的数据
        /// <summary>
        /// 取得科室下床位在使用的数据
        /// </summary>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet GetUseBedByOfficeID(string officeID)
        {
            try
            {
                string strSql = string.Empty;
                // Keeps beds of the office with BEDISUSE 1 whatever their BEDSTATE.
                strSql = " SELECT * FROM H_BED_FILE WHERE BEDISUSE = 1 AND OFFICEID = :OFFICEID ";
                DataSet dsUse = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add(":OFFICEID", officeID);

                // Returns the DataSet that ExecuteDataset hands back rather than dsUse itself.
                return data.ExecuteDataset(strSql, parameters, dsUse);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message);
            }
        }
        #endregion
        #endregion
    }
}
