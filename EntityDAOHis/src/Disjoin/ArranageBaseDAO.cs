/*
 * Reads and writes rows of the T_ARRANAGE_BASE table through an injected IDataAccess, taking and
 * returning DataSets whose table is named T_ARRANAGE_BASE. The write methods build a SqlStruct
 * whose ParamFields map each SQL parameter to the DataRow column of the same name, then run it
 * once per row. The find methods bind QueryParameterCollection values and fill a DataSet. Rows are
 * addressed either by ARRANAGEID or by the OFFICEID, DOCTORID and WEEKNUM triple, and
 * UpdateArrangeBase calls the ArrayList overload of FindByPrimaryKey to check a triple before
 * moving a row onto it. Each method rethrows any failure as a LogonException carrying the original
 * message and the original exception as inner exception.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Collections;
using EntityData.His.Disjoin;

namespace EntityDAO.His.Disjoin
{
	public class ArranageBaseDAO : IEntityDAO
	{
		/// <summary>
		/// IDataAccess
		/// </summary>
		private IDataAccess data;

		
		
		/// <summary>
		/// Leaves data null; every method below calls through data, so callers must use the
		/// IDataAccess constructor before calling any of them.
		/// </summary>
		public ArranageBaseDAO()
		{
		}
		
		/// <summary>
		/// Stores the data-access object that every method below runs its SQL through.
		/// </summary>
		public ArranageBaseDAO(IDataAccess data)
		{
			this.data = data;
		}


		#region IEntityDAO 成员

		/// <summary>
		/// Inserts every row of the T_ARRANAGE_BASE table whatever its RowState, so rows already
		/// stored are sent again; a missing table makes the foreach throw, which is rethrown as
		/// LogonException.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				sqlStruct.SqlString = @"INSERT INTO T_ARRANAGE_BASE (ARRANAGEID,BESPOKEMAX,DOCTORID,OFFICEID,REGISTMAX,WEEKNUM,WORKTYPE,WEEKORDER,FLAG,
                                                                     REMARK,EXPERTSPECIALNUM)
                                                            values (@ARRANAGEID,@BESPOKEMAX,@DOCTORID,@OFFICEID,@REGISTMAX,@WEEKNUM,@WORKTYPE,@WEEKORDER,@FLAG,
                                                                    @REMARK,@EXPERTSPECIALNUM)";
				// Each ParamField pairs a parameter name with the DataRow column its value is read
				// from; this one map is reused for every row in the loop.
				sqlStruct.ParamFields = new ParamField[]
				{
					new ParamField("@ARRANAGEID","ARRANAGEID"),
					new ParamField("@BESPOKEMAX","BESPOKEMAX"),
					new ParamField("@DOCTORID","DOCTORID"),
					new ParamField("@OFFICEID","OFFICEID"),
					new ParamField("@REGISTMAX","REGISTMAX"),
					new ParamField("@WEEKNUM","WEEKNUM"),
					new ParamField("@WORKTYPE","WORKTYPE"),
					new ParamField("@WEEKORDER","WEEKORDER"),
					new ParamField("@FLAG","FLAG"),
					new ParamField("@REMARK","REMARK"),
					new ParamField("@EXPERTSPECIALNUM","EXPERTSPECIALNUM")
				};
				foreach(DataRow myRow in entityData.Tables["T_ARRANAGE_BASE"].Rows)
				{	
					data.ExecuteNonQuery(myRow,sqlStruct);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Applies only pending changes: each changed row gets the INSERT, DELETE or UPDATE for its
		/// RowState. With nothing pending it throws, and the caller sees a LogonException with the
		/// message "no data changed".
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				if(entityData.GetChanges()== null) throw new Exception("no data changed");

				// One SqlStruct serves every row; each case resets both SqlString and ParamFields
				// before executing, so no row runs with the statement built for the previous row.
				SqlStruct sqlStruct = new SqlStruct();
				
				// GetChanges builds a new DataSet copy on each call, so this loop and the
				// RejectChanges below work on that copy and leave entityData itself untouched.
				foreach(DataRow myRow in entityData.GetChanges().Tables["T_ARRANAGE_BASE"].Rows)
				{
					switch(myRow.RowState)
					{
						case DataRowState.Added:
							//insert
							sqlStruct.SqlString = "INSERT INTO T_ARRANAGE_BASE (ARRANAGEID,BESPOKEMAX,DOCTORID,OFFICEID,REGISTMAX,WEEKNUM,WORKTYPE,WEEKORDER,FLAG,REMARK,EXPERTSPECIALNUM) values (@ARRANAGEID,@BESPOKEMAX,@DOCTORID,@OFFICEID,@REGISTMAX,@WEEKNUM,@WORKTYPE,@WEEKORDER,@FLAG,@REMARK,@EXPERTSPECIALNUM)";
							sqlStruct.ParamFields = new ParamField[]
							{
								new ParamField("@ARRANAGEID","ARRANAGEID"),
								new ParamField("@BESPOKEMAX","BESPOKEMAX"),
								new ParamField("@DOCTORID","DOCTORID"),
								new ParamField("@OFFICEID","OFFICEID"),
								new ParamField("@REGISTMAX","REGISTMAX"),
								new ParamField("@WEEKNUM","WEEKNUM"),
								new ParamField("@WORKTYPE","WORKTYPE"),
								new ParamField("@WEEKORDER","WEEKORDER"),
								new ParamField("@FLAG","FLAG"),
								new ParamField("@REMARK","REMARK"),
								new ParamField("@EXPERTSPECIALNUM","EXPERTSPECIALNUM")
							};	
							data.ExecuteNonQuery(myRow,sqlStruct);
							break;
						// Deleted rows are matched on the OFFICEID, DOCTORID and WEEKNUM triple,
						// not on ARRANAGEID.
						case DataRowState.Deleted:
							//delete
							sqlStruct.SqlString = "DELETE FROM T_ARRANAGE_BASE WHERE OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID  AND WEEKNUM=@WEEKNUM";
							sqlStruct.ParamFields = new ParamField[]
							{
								new ParamField("@OFFICEID","OFFICEID"),
								new ParamField("@DOCTORID","DOCTORID"),	
								new ParamField("@WEEKNUM","WEEKNUM")
							};
							// A Deleted row's values can't be read through its current version;
							// RejectChanges returns the copied row to Unchanged with its original
							// values, so the three key columns can be bound.
							myRow.RejectChanges();
							data.ExecuteNonQuery(myRow,sqlStruct);
							break;
						// Modified rows are found by ARRANAGEID, so every other column, including
						// the key triple, can be rewritten in one statement.
						case DataRowState.Modified:
							//update
							sqlStruct.SqlString = "UPDATE T_ARRANAGE_BASE SET WORKTYPE=@WORKTYPE, BESPOKEMAX=@BESPOKEMAX,REGISTMAX=@REGISTMAX,OFFICEID=@OFFICEID,DOCTORID=@DOCTORID,WEEKORDER=@WEEKORDER,FLAG=@FLAG,REMARK=@REMARK,EXPERTSPECIALNUM=@EXPERTSPECIALNUM,WEEKNUM=@WEEKNUM WHERE ARRANAGEID=@ARRANAGEID";
							sqlStruct.ParamFields = new ParamField[]
							{
								new ParamField("@WORKTYPE","WORKTYPE"),
								new ParamField("@BESPOKEMAX","BESPOKEMAX"),	
								new ParamField("@REGISTMAX","REGISTMAX"),
								new ParamField("@OFFICEID","OFFICEID"),
								new ParamField("@DOCTORID","DOCTORID"),
								new ParamField("@WEEKORDER","WEEKORDER"),
								new ParamField("@FLAG","FLAG"),
								new ParamField("@REMARK","REMARK"),
								new ParamField("@EXPERTSPECIALNUM","EXPERTSPECIALNUM"),
								new ParamField("@WEEKNUM","WEEKNUM"),
								new ParamField("@ARRANAGEID","ARRANAGEID")
							};
							data.ExecuteNonQuery(myRow,sqlStruct);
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
		/// Deletes by ARRANAGEID once for each row in the table, whatever its RowState.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				sqlStruct.SqlString = "DELETE  FROM T_ARRANAGE_BASE WHERE ARRANAGEID=@ARRANAGEID";
				sqlStruct.ParamFields = new ParamField[]
				{
					new ParamField("@ARRANAGEID","ARRANAGEID")
				};
				
				foreach(DataRow myRow in entityData.Tables["T_ARRANAGE_BASE"].Rows)
				{
					data.ExecuteNonQuery(myRow,sqlStruct);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 按主键查询
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql = "";
				QueryParameterCollection queryParameters;
				// Fills the typed ArranageBaseData, so the result carries that dataset's schema
				// rather than one built from the query alone.
				ArranageBaseData ds = new ArranageBaseData();
				strSql = "SELECT T_ARRANAGE_BASE.BESPOKEMAX,T_ARRANAGE_BASE.DOCTORID,T_ARRANAGE_BASE.OFFICEID,T_ARRANAGE_BASE.REGISTMAX,T_ARRANAGE_BASE.WEEKNUM,T_ARRANAGE_BASE.WORKTYPE,T_ARRANAGE_BASE.WEEKORDER,T_ARRANAGE_BASE.FLAG,T_ARRANAGE_BASE.REMARK  from T_ARRANAGE_BASE WHERE OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID  AND WEEKNUM=@WEEKNUM";
				// The single strKeyValue is bound to all three parameters, so only rows whose
				// OFFICEID, DOCTORID and WEEKNUM all equal that one value match. The column list
				// leaves out ARRANAGEID and EXPERTSPECIALNUM.
				queryParameters = new QueryParameterCollection(3);
				queryParameters.Add("@OFFICEID",strKeyValue);
				queryParameters.Add("@DOCTORID",strKeyValue);
				queryParameters.Add("@WEEKNUM",strKeyValue);
				
				data.ExecuteDataset(strSql,queryParameters ,ds,"T_ARRANAGE_BASE");

				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		// 重载查询方法
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sqlStruct = new SqlStruct();
				string strSql = "";
				QueryParameterCollection queryParameters;
				// A plain DataSet is filled here, so its T_ARRANAGE_BASE table takes its columns
				// from the query; UpdateArrangeBase reads the result back as Tables[0].
				DataSet ds= new DataSet();
				strSql = "SELECT T_ARRANAGE_BASE.BESPOKEMAX,T_ARRANAGE_BASE.DOCTORID,T_ARRANAGE_BASE.OFFICEID,T_ARRANAGE_BASE.REGISTMAX,T_ARRANAGE_BASE.WEEKNUM,T_ARRANAGE_BASE.WORKTYPE,T_ARRANAGE_BASE.WEEKORDER,T_ARRANAGE_BASE.FLAG,T_ARRANAGE_BASE.REMARK from T_ARRANAGE_BASE WHERE OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID  AND WEEKNUM=@WEEKNUM";
                // KeyValue must hold at least three items in the order office, doctor, week
                // number; fewer makes the indexer throw, which is rethrown as LogonException. For
                // example [A, D, 2] selects rows with OFFICEID A, DOCTORID D and WEEKNUM 2.
                queryParameters = new QueryParameterCollection(3);
                queryParameters.Add("@OFFICEID",KeyValue[0]);
                queryParameters.Add("@DOCTORID",KeyValue[1]);
                queryParameters.Add("@WEEKNUM",KeyValue[2]);
				
                data.ExecuteDataset(strSql,queryParameters ,ds,"T_ARRANAGE_BASE");
				
				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// The inner query joins each arrangement to its doctor's T_USERS row (DOCTORID = USERID)
		/// and to that user's own office, exposed as CURRENTOFFICE with USERNAME and ROLE. The
		/// outer query joins the arrangement's OFFICEID to T_OFFICE again as ARRANGEOFFICE. All
		/// joins are inner, so an arrangement whose doctor or office has no match is left out. Rows
		/// are sorted by WEEKORDER, then OFFICEID, then DOCTORID.
		/// </summary>
		public System.Data.DataSet FindAll()
		{ 
			try
			{
				string strSql = @"SELECT t.*,t4.OFFICE AS ARRANGEOFFICE
							   FROM (SELECT t0.*,t1.OFFICE AS CURRENTOFFICE,t2.USERNAME,t2.ROLE
								     from T_ARRANAGE_BASE t0,T_OFFICE  t1 ,T_USERS t2 where  t0.DOCTORID=t2.USERID and t1.OFFICEID=t2.OFFICEID) t,T_OFFICE t4 
							   WHERE t.OFFICEID=t4.OFFICEID
							   ORDER BY WEEKORDER,T.OFFICEID,DOCTORID";
				DataSet ds =  new DataSet();
				
				data.ExecuteDataset(strSql,ds,"T_ARRANAGE_BASE");
				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		
		/// <summary>
		/// Same joins and ordering as FindAll(), limited to arrangements whose own OFFICEID equals
		/// officeId; the doctor's CURRENTOFFICE plays no part in the filter.
		/// </summary>
		public DataSet FindAll(string officeId)
		{
			try
			{
				string strSql = @"SELECT T.*,T4.OFFICE AS ARRANGEOFFICE
							   FROM (SELECT T0.*,T1.OFFICE AS CURRENTOFFICE,T2.USERNAME,T2.ROLE 
								     FROM T_ARRANAGE_BASE T0,T_OFFICE  T1 ,T_USERS T2 
                                     WHERE  T0.DOCTORID=T2.USERID AND T1.OFFICEID=T2.OFFICEID) T,T_OFFICE T4 
							   WHERE T.OFFICEID=T4.OFFICEID AND T.OFFICEID=@OFFICEID 
							   ORDER BY WEEKORDER,T.OFFICEID,DOCTORID";
				QueryParameterCollection queryParams;
				queryParams = new QueryParameterCollection(1);
				queryParams.Add("@OFFICEID",officeId);
				
				DataSet ds =  new DataSet();
				
				data.ExecuteDataset(strSql,queryParams,ds,"T_ARRANAGE_BASE");
				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		
		/// <summary>
		/// 更新T_ARRANAGE_BASE表信息
		/// </summary>
		public int UpdateArrangeBase(DataSet entityData)
		{
			// errno stays 0 unless some modified row would move onto a key triple already stored.
			// That row is skipped, errno becomes 1 and the remaining rows are still processed, so
			// a return of 1 means at least one row was not saved.
			int errno = 0;
			try
			{
				// With nothing pending this throws, so the caller gets a LogonException instead of
				// a return value.
				if(entityData.GetChanges()== null) throw new Exception("no data changed");

				SqlStruct sqlStruct = new SqlStruct();
				foreach(DataRow myRow in entityData.GetChanges().Tables["T_ARRANAGE_BASE"].Rows)
				{
                   
					// Original and current values of the key triple are collected for each row so
					// that a key change can be detected; the order office, doctor, week matches
					// what FindByPrimaryKey(ArrayList) expects.
					ArrayList aryListORG = new ArrayList();
		
					aryListORG.Add(myRow["OFFICEID",System.Data.DataRowVersion.Original]);
					aryListORG.Add(myRow["DOCTORID",System.Data.DataRowVersion.Original]);
					aryListORG.Add(myRow["WEEKNUM",System.Data.DataRowVersion.Original]);
					ArrayList aryListNEW = new ArrayList();
					aryListNEW.Add(myRow["OFFICEID",System.Data.DataRowVersion.Current]);
					aryListNEW.Add(myRow["DOCTORID",System.Data.DataRowVersion.Current]);
					aryListNEW.Add(myRow["WEEKNUM",System.Data.DataRowVersion.Current]);
					
					// Only the Modified case issues any SQL.
					switch(myRow.RowState)
					{
						// The triples are compared item by item with Equals. For example, original
						// (A, D, 1) against current (A, D, 1) takes the plain update, while (A, D,
						// 1) against (A, D, 2) takes the key-change path.
						case DataRowState.Modified:
							// 判断原主键是否与现主键相同.
							if( aryListORG[0].Equals(aryListNEW[0]) && 
								aryListORG[1].Equals(aryListNEW[1]) && 
								aryListORG[2].Equals(aryListNEW[2])		
								)
							{	
								//update				
								// 无须修改主键					
								sqlStruct.SqlString = "UPDATE T_ARRANAGE_BASE SET  WORKTYPE=@WORKTYPE, BESPOKEMAX=@BESPOKEMAX,REGISTMAX=@REGISTMAX,WEEKORDER=@WEEKORDER,FLAG=@FLAG,REMARK=@REMARK,EXPERTSPECIALNUM=@EXPERTSPECIALNUM WHERE OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID  AND WEEKNUM=@WEEKNUM";
								// The key is unchanged, so the triple in the WHERE clause finds
								// the row and only the non-key columns are rewritten.
								sqlStruct.ParamFields = new ParamField[]
								{
									new ParamField("@BESPOKEMAX","BESPOKEMAX"),
									new ParamField("@REGISTMAX","REGISTMAX"),
									new ParamField("@OFFICEID","OFFICEID"),
									new ParamField("@DOCTORID","DOCTORID"),
									new ParamField("@WORKTYPE","WORKTYPE"),
                                    new ParamField("@WEEKNUM","WEEKNUM"),
									new ParamField("@WEEKORDER","WEEKORDER"),
									new ParamField("@FLAG","FLAG"),
									new ParamField("@REMARK","REMARK"),
									new ParamField("@EXPERTSPECIALNUM","EXPERTSPECIALNUM")
								};	
								data.ExecuteNonQuery(myRow,sqlStruct);
							}
							else if( !(aryListORG[0].Equals(aryListNEW[0]) &&
									aryListORG[1].Equals(aryListNEW[1]) &&
									aryListORG[2].Equals(aryListNEW[2])) )//修改了主键要进行检测
							{
								//update, 更改了主键要先检测数据库是否存在已更改的主键
								DataSet dsUserClass = FindByPrimaryKey(aryListNEW);
								// A row already stored under the new triple blocks the change. For
								// example, moving (A, D, 1) to (A, D, 2) while (A, D, 2) exists
								// sets errno to 1 and leaves this row unsaved.
								if(dsUserClass.Tables[0].Rows.Count > 0)
								{
									// 数据库已存在, 不能修改
									errno = 1;													
								}
								else	// 选中了其他无重复的记录,直接修改表
								{
									// Rewrites all columns and finds the stored row by the
									// original triple, bound as the ...ORG parameters, because the
									// row's current values already hold the new key.
									string strSql = @"UPDATE T_ARRANAGE_BASE 
													SET OFFICEID=:OFFICEID,DOCTORID=:DOCTORID,WORKTYPE=:WORKTYPE,WEEKNUM=:WEEKNUM,BESPOKEMAX=:BESPOKEMAX,REGISTMAX=:REGISTMAX,WEEKORDER=:WEEKORDER,FLAG=:FLAG,REMARK=:REMARK,EXPERTSPECIALNUM = @EXPERTSPECIALNUM 
													WHERE OFFICEID=:OFFICEIDORG AND DOCTORID=:DOCTORIDORG  AND WEEKNUM=:WEEKNUMORG";

									// New values come from the row's default version, and the
									// statement goes straight to ExecuteNonQuery as
									// CommandType.Text instead of through a SqlStruct.
									QueryParameterCollection queryParams = new QueryParameterCollection(11);
									queryParams.Add(":BESPOKEMAX",myRow["BESPOKEMAX"]);
									queryParams.Add(":REGISTMAX",myRow["REGISTMAX"]);
									queryParams.Add(":WEEKORDER",myRow["WEEKORDER"]);
									queryParams.Add(":OFFICEID",myRow["OFFICEID"]);
									queryParams.Add(":DOCTORID",myRow["DOCTORID"]);
									queryParams.Add(":WORKTYPE",myRow["WORKTYPE"]);
									queryParams.Add(":WEEKNUM",myRow["WEEKNUM"]);
									queryParams.Add(":FLAG",myRow["FLAG"]);
									queryParams.Add(":REMARK",myRow["REMARK"]);
									queryParams.Add(":EXPERTSPECIALNUM",myRow["EXPERTSPECIALNUM"]);
									queryParams.Add(":OFFICEIDORG",aryListORG[0]);
									queryParams.Add(":DOCTORIDORG",aryListORG[1]);
									queryParams.Add(":WEEKNUMORG",aryListORG[2]);
									data.ExecuteNonQuery(CommandType.Text,strSql,queryParams);
								}
							}
							break;
					}
				}
				
				return errno;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// Lists only the DOCTORID, OFFICEID, WEEKNUM, WORKTYPE and FLAG columns of every
        /// arrangement, ordered by OFFICEID, into an untyped DataSet.
        /// </summary>
        public DataSet Find()
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                DataSet ds = new DataSet();
                strSql = @"SELECT T_ARRANAGE_BASE.DOCTORID,T_ARRANAGE_BASE.OFFICEID,T_ARRANAGE_BASE.WEEKNUM,T_ARRANAGE_BASE.WORKTYPE,T_ARRANAGE_BASE.FLAG from T_ARRANAGE_BASE ORDER BY OFFICEID";

                data.ExecuteDataset(strSql, ds, "T_ARRANAGE_BASE");

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the rows that match all seven values exactly. The three numeric arguments go
        /// through Convert.ToInt32, so a null string binds 0 and non-numeric text throws
        /// FormatException, which is rethrown as LogonException; for example, BESPOKEMAX "20" binds
        /// 20.
        /// </summary>
        public DataSet FindBaseArranageInfo(string weekNum, string workType, string doctorID, string BESPOKEMAX, string EXPERTSPECIALNUM, string FLAG, string REGISTMAX)
        {
            try
            {
                string strSql = "";
                QueryParameterCollection queryParameters = new QueryParameterCollection(3);
                DataSet ds = new DataSet();
                strSql = "SELECT * from T_ARRANAGE_BASE " + "WHERE WEEKNUM = @WEEKNUM " + "AND WORKTYPE = @WORKTYPE " + "AND DOCTORID=@DOCTORID " + "AND EXPERTSPECIALNUM=@EXPERTSPECIALNUM " + "AND BESPOKEMAX=@BESPOKEMAX " + "AND FLAG=@FLAG " + "AND REGISTMAX=@REGISTMAX ";
                queryParameters.Add("@WEEKNUM", weekNum);
                queryParameters.Add("@WORKTYPE", workType);
                queryParameters.Add("@DOCTORID", doctorID);
                queryParameters.Add("@EXPERTSPECIALNUM", Convert.ToInt32(EXPERTSPECIALNUM));
                queryParameters.Add("@BESPOKEMAX", Convert.ToInt32(BESPOKEMAX));
                queryParameters.Add("@FLAG", FLAG);
                queryParameters.Add("@REGISTMAX", Convert.ToInt32(REGISTMAX));

                data.ExecuteDataset(strSql, queryParameters, ds, "T_ARRANAGE_BASE");

                return ds;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Narrower lookup that matches only WEEKNUM, WORKTYPE and DOCTORID, all bound as strings,
        /// and returns every column.
        /// </summary>
        public DataSet FindBaseArranageInfo(string weekNum, string workType, string doctorID)
        {
            try
            {
                string strSql = "";
                QueryParameterCollection queryParameters = new QueryParameterCollection(3);
                DataSet ds = new DataSet();
                strSql = "SELECT * from T_ARRANAGE_BASE " + "WHERE WEEKNUM = @WEEKNUM " + "AND WORKTYPE = @WORKTYPE " + "AND DOCTORID=@DOCTORID";
                queryParameters.Add("@WEEKNUM", weekNum);
                queryParameters.Add("@WORKTYPE", workType);
                queryParameters.Add("@DOCTORID", doctorID);

                data.ExecuteDataset(strSql, queryParameters, ds, "T_ARRANAGE_BASE");

                return ds;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		#endregion

	}
}
