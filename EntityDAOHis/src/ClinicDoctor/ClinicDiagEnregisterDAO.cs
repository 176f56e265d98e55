/*
 * Reads and writes rows of the CLINICDIAGENREGISTER table through the IDataAccess object passed to
 * the constructor, and identifies a row by the pair DIAGNOSEID and DIAGNOSEDEGREE. The insert,
 * update and delete methods take a DataSet and read its CLINICDIAGENREGISTER table. For each row
 * they run a SqlStruct, whose ParamField entries pair each SQL parameter with the column that
 * supplies its value. The finder methods fill and return a DataSet. Every method catches any
 * exception and rethrows it as a LogonException that keeps the original message and inner
 * exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using Sylatro.Data;
using EntityData.His.ClinicDoctor;

namespace EntityDAO.His.ClinicDoctor
{
    	public class ClinicDiagEnregisterDAO : IEntityDAO
    {	
		/// <summary>
		/// Shared by every method below; only the one-argument constructor assigns it.
		/// </summary>
		private IDataAccess data;	
		
    	/// <summary>
    	/// Leaves data unassigned, and every method below reads it.
    	/// </summary>
    	public ClinicDiagEnregisterDAO() 
		{
		}
		/// <summary>
		/// Default entity constructor
		/// </summary>
		/// <param name="data">Entity data</param>
		public ClinicDiagEnregisterDAO(IDataAccess data) 
		{
			this.data = data;
		}
	        /// <summary>
        /// Insert a CLINICDIAGENREGISTER instance
        /// </summary>
		/// <param name="entityData">Generic dataset</param>
        public void insertEntity(DataSet entityData) 
        {
            try 
            {
                // Built once and reused for every row, since the statement and parameter mapping
                // are the same for each row.
                SqlStruct sql = new SqlStruct();
                sql.SqlString = "INSERT INTO CLINICDIAGENREGISTER (DIAGNOSEID,DIAGNOSEDEGREE,REGISTEROFFICEID,DIAGNOSISOFFICE,DIAGNOSISDOCTORID,DIAGNOSISTIME,DIAGNOSISSTATE,OPERATETIME,OPERATORID) values (@DIAGNOSEID,@DIAGNOSEDEGREE,@REGISTEROFFICEID,@DIAGNOSISOFFICE,@DIAGNOSISDOCTORID,@DIAGNOSISTIME,@DIAGNOSISSTATE,@OPERATETIME,@OPERATORID)";
                sql.ParamFields = new[] {
                    new ParamField("@DIAGNOSEID", "DIAGNOSEID")
                    ,new ParamField("@DIAGNOSEDEGREE", "DIAGNOSEDEGREE")
                    ,new ParamField("@REGISTEROFFICEID", "REGISTEROFFICEID")
                    ,new ParamField("@DIAGNOSISOFFICE", "DIAGNOSISOFFICE")
                    ,new ParamField("@DIAGNOSISDOCTORID", "DIAGNOSISDOCTORID")
                    ,new ParamField("@DIAGNOSISTIME", "DIAGNOSISTIME")
                    ,new ParamField("@DIAGNOSISSTATE", "DIAGNOSISSTATE")
                    ,new ParamField("@OPERATETIME", "OPERATETIME")
                    ,new ParamField("@OPERATORID", "OPERATORID")
                };
                // Inserts every row in the table whatever its RowState. If the dataset has no
                // table by this name, the indexer returns null and the resulting
                // NullReferenceException surfaces as a LogonException.
                foreach (DataRow dr in entityData.Tables["CLINICDIAGENREGISTER"].Rows)
                {
                    data.ExecuteNonQuery(dr, sql);
                }
            } 
            catch (Exception e) 
            {
		// Keeps the original message and exception as the inner exception, so callers see only
		// LogonException from this class.
		throw new LogonException(e.Message, e); 
            }
        }
        /// <summary>
        /// Update a collection of CLINICDIAGENREGISTER instances
        /// </summary>
		/// <param name="entityData">Generic dataset</param>
        public void updateEntity(DataSet entityData) 
        {
            try 
            {
				SqlStruct sql = new SqlStruct();
                // GetChanges copies only added, modified and deleted rows, and returns null when
                // there are none. Unchanged rows are skipped, and an unedited dataset runs no SQL
                // at all.
                DataSet changes = entityData.GetChanges();
                if (changes == null) return;
                foreach (DataRow dr in changes.Tables["CLINICDIAGENREGISTER"].Rows)
                {
                    // Only the three change states can appear in the copy, so no default branch is
                    // needed.
                    switch (dr.RowState)
                    {
                    case DataRowState.Added:
                        sql.SqlString = "INSERT INTO CLINICDIAGENREGISTER (DIAGNOSEID,DIAGNOSEDEGREE,REGISTEROFFICEID,DIAGNOSISOFFICE,DIAGNOSISDOCTORID,DIAGNOSISTIME,DIAGNOSISSTATE,OPERATETIME,OPERATORID) values (@DIAGNOSEID,@DIAGNOSEDEGREE,@REGISTEROFFICEID,@DIAGNOSISOFFICE,@DIAGNOSISDOCTORID,@DIAGNOSISTIME,@DIAGNOSISSTATE,@OPERATETIME,@OPERATORID)";
                        sql.ParamFields = new[] {
                            new ParamField("@DIAGNOSEID", "DIAGNOSEID")
                            ,new ParamField("@DIAGNOSEDEGREE", "DIAGNOSEDEGREE")
                            ,new ParamField("@REGISTEROFFICEID", "REGISTEROFFICEID")
                            ,new ParamField("@DIAGNOSISOFFICE", "DIAGNOSISOFFICE")
                            ,new ParamField("@DIAGNOSISDOCTORID", "DIAGNOSISDOCTORID")
                            ,new ParamField("@DIAGNOSISTIME", "DIAGNOSISTIME")
                            ,new ParamField("@DIAGNOSISSTATE", "DIAGNOSISSTATE")
                            ,new ParamField("@OPERATETIME", "OPERATETIME")
                            ,new ParamField("@OPERATORID", "OPERATORID")
                        }; 
                        data.ExecuteNonQuery(dr, sql);
                        break;
                    case DataRowState.Deleted:
                        // Deletes by the full composite key, so only the one row with this
                        // DIAGNOSEID and DIAGNOSEDEGREE is removed.
                        sql.SqlString = "DELETE CLINICDIAGENREGISTER WHERE DIAGNOSEID=@DIAGNOSEID AND DIAGNOSEDEGREE=@DIAGNOSEDEGREE";
                        sql.ParamFields = new[] {
                            new ParamField("@DIAGNOSEID", "DIAGNOSEID")
                            ,new ParamField("@DIAGNOSEDEGREE", "DIAGNOSEDEGREE")
                        }; 
                        // A row in the Deleted state throws when its current values are read.
                        // RejectChanges restores its original values so the key parameters can be
                        // filled. It acts on the copy made by GetChanges, so rows in entityData
                        // keep their state.
                        dr.RejectChanges();
                        data.ExecuteNonQuery(dr, sql);
                        break;
                    case DataRowState.Modified:
                        // The key columns appear only in the WHERE clause. This statement
                        // therefore never changes a row's DIAGNOSEID or DIAGNOSEDEGREE.
                        sql.SqlString = "UPDATE CLINICDIAGENREGISTER SET REGISTEROFFICEID=@REGISTEROFFICEID,DIAGNOSISOFFICE=@DIAGNOSISOFFICE,DIAGNOSISDOCTORID=@DIAGNOSISDOCTORID,DIAGNOSISTIME=@DIAGNOSISTIME,DIAGNOSISSTATE=@DIAGNOSISSTATE,OPERATETIME=@OPERATETIME,OPERATORID=@OPERATORID WHERE DIAGNOSEID=@DIAGNOSEID AND DIAGNOSEDEGREE=@DIAGNOSEDEGREE";
                        sql.ParamFields = new[] {
                            new ParamField("@REGISTEROFFICEID", "REGISTEROFFICEID")
                            ,new ParamField("@DIAGNOSISOFFICE", "DIAGNOSISOFFICE")
                            ,new ParamField("@DIAGNOSISDOCTORID", "DIAGNOSISDOCTORID")
                            ,new ParamField("@DIAGNOSISTIME", "DIAGNOSISTIME")
                            ,new ParamField("@DIAGNOSISSTATE", "DIAGNOSISSTATE")
                            ,new ParamField("@OPERATETIME", "OPERATETIME")
                            ,new ParamField("@OPERATORID", "OPERATORID")
                            ,new ParamField("@DIAGNOSEID", "DIAGNOSEID")
                            ,new ParamField("@DIAGNOSEDEGREE", "DIAGNOSEDEGREE")
                        };    
                        data.ExecuteNonQuery(dr, sql);
                        break;
                    }
                }            
            } 
            catch (Exception e) 
            {
                throw new LogonException(e.Message, e); 
            }
        }
        /// <summary>
        /// Delete a collection of CLINICDIAGENREGISTER instances
        /// </summary>
        /// <param name="entityData">Generic dataset</param>
		public void deleteEntity(DataSet entityData)
		{
            try 
            {
                SqlStruct sql = new SqlStruct();
                // Deletes one database row per dataset row, matched on both key columns. The rows
                // do not need to be marked Deleted.
                sql.SqlString = "DELETE CLINICDIAGENREGISTER WHERE DIAGNOSEID=@DIAGNOSEID AND DIAGNOSEDEGREE=@DIAGNOSEDEGREE";
                sql.ParamFields = new[] {
                    new ParamField("@DIAGNOSEID", "DIAGNOSEID")
                   ,new ParamField("@DIAGNOSEDEGREE", "DIAGNOSEDEGREE")
               }; 
               // Runs once for every row in the table, so a dataset row with no matching database
               // row just affects nothing.
               foreach (DataRow dr in entityData.Tables["CLINICDIAGENREGISTER"].Rows)
               {
                   data.ExecuteNonQuery(dr, sql);
               }
               
            } 
            catch (Exception e) 
            {
                throw new LogonException(e.Message, e); 
            }
		}
        /// <summary>
        /// Get instances of CLINICDIAGENREGISTER
        /// </summary>
        /// <param name="strKeyValue">Key</param>
        public DataSet FindByPrimaryKey(Object strKeyValue) 
        {
            try 
            {
                SqlStruct sql = new SqlStruct();
                string strSql = "";
                QueryParameterCollection parameter;
                // Typed dataset that is filled under the table name CLINICDIAGENREGISTER and
                // returned to the caller.
                ClinicDiagEnregisterData clinicdiagenregisterData = new ClinicDiagEnregisterData();
                // Filters on DIAGNOSEID alone, so the result can hold several rows, one for each
                // DIAGNOSEDEGREE recorded for that diagnosis.
                strSql = "SELECT CLINICDIAGENREGISTER.DIAGNOSEID,CLINICDIAGENREGISTER.DIAGNOSEDEGREE,CLINICDIAGENREGISTER.REGISTEROFFICEID,CLINICDIAGENREGISTER.DIAGNOSISOFFICE,CLINICDIAGENREGISTER.DIAGNOSISDOCTORID,CLINICDIAGENREGISTER.DIAGNOSISTIME,CLINICDIAGENREGISTER.DIAGNOSISSTATE,CLINICDIAGENREGISTER.OPERATETIME,CLINICDIAGENREGISTER.OPERATORID " +
                            "from CLINICDIAGENREGISTER " +
                            "WHERE DIAGNOSEID=@DIAGNOSEID";
                parameter = new QueryParameterCollection(1);
                // The single key object is passed through unchanged as the parameter value.
                parameter.Add("@DIAGNOSEID", strKeyValue);
                data.ExecuteDataset(strSql, parameter, clinicdiagenregisterData, "CLINICDIAGENREGISTER");
                return clinicdiagenregisterData;
            } 
            catch (Exception e) 
            {
                throw new LogonException(e.Message, e); 
            }
        }
        /// <summary>
        /// Get instances of CLINICDIAGENREGISTER by using  multi-Keys
        /// </summary>
        /// <param name="KeyValue">Keys array</param>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue) 
        {
            try 
            {
                SqlStruct sql = new SqlStruct();
                string strSql = "";
                QueryParameterCollection parameter;

				ClinicDiagEnregisterData clinicdiagenregisterData = new ClinicDiagEnregisterData();
				strSql = "SELECT CLINICDIAGENREGISTER.DIAGNOSEID,CLINICDIAGENREGISTER.DIAGNOSEDEGREE,CLINICDIAGENREGISTER.REGISTEROFFICEID,CLINICDIAGENREGISTER.DIAGNOSISOFFICE,CLINICDIAGENREGISTER.DIAGNOSISDOCTORID,CLINICDIAGENREGISTER.DIAGNOSISTIME,CLINICDIAGENREGISTER.DIAGNOSISSTATE,CLINICDIAGENREGISTER.OPERATETIME,CLINICDIAGENREGISTER.OPERATORID " +
                            "from CLINICDIAGENREGISTER " +
                            "WHERE DIAGNOSEID=@DIAGNOSEID AND DIAGNOSEDEGREE=@DIAGNOSEDEGREE";
                parameter = new QueryParameterCollection(2);
                // Element 0 must be the DIAGNOSEID and element 1 the DIAGNOSEDEGREE. A list with
                // fewer than two items throws ArgumentOutOfRangeException, which is rethrown as
                // LogonException.
                parameter.Add("@DIAGNOSEID", KeyValue[0]);
                parameter.Add("@DIAGNOSEDEGREE", KeyValue[1]);
                // Matches on the full key, so the returned table holds at most one row when the
                // key is unique.
                data.ExecuteDataset(strSql, parameter, clinicdiagenregisterData, "CLINICDIAGENREGISTER");
				return clinicdiagenregisterData;
            } 
            catch (Exception e) 
            {
                throw new LogonException(e.Message, e); 
            }
        }



        /// <summary>
        /// 根据诊断ID获取诊断信息.
        /// </summary>
        /// <param name="diagnoseId">诊断Id.</param>
        /// <returns>返回Dataset.</returns>
        public DataSet FindClinicDiagInfoByDiagnoseId(string diagnoseId)
        {
            try
            {
                string sql = string.Empty;
                QueryParameterCollection queryParameterCollection = new QueryParameterCollection(1);
                DataSet ds = new DataSet();

                // Uses the colon parameter prefix rather than the @ prefix used above. Rows come
                // back highest degree first: degrees 1, 2 and 3 return as 3, 2, 1.
                sql = @"SELECT * FROM CLINICDIAGENREGISTER WHERE DIAGNOSEID = :DIAGNOSEID ORDER BY DIAGNOSEDEGREE DESC";

                queryParameterCollection.Add(":DIAGNOSEID", diagnoseId);

                // This overload receives no table name, so the name of the filled table is up to
                // the data layer.
                this.data.ExecuteDataset(sql, queryParameterCollection, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); 
            }
        }

        /// <summary>
        /// 根据挂号ID获取诊断信息.
        /// </summary>
        /// <param name="registerId">挂号Id.</param>
        /// <returns>返回Dataset.</returns>
        public DataSet FindClinicDiagInfoByRegisterId(string registerId)
        {
            try
            {
                string sql = string.Empty;
                QueryParameterCollection queryParameterCollection = new QueryParameterCollection(1);
                DataSet ds = new DataSet();

                // Joins through T_REGISTER_INFO on DIAGNOSEID and selects only the diagnosis
                // columns (C.*). A register ID with no matching diagnosis returns an empty table,
                // sorted highest degree first like the method above.
                sql = @"SELECT C.* FROM CLINICDIAGENREGISTER C,T_REGISTER_INFO T WHERE C.DIAGNOSEID = T.DIAGNOSEID AND T.REGISTERID = :REGISTERID ORDER BY C.DIAGNOSEDEGREE DESC";

                queryParameterCollection.Add(":REGISTERID", registerId);

                // Fills a new untyped DataSet, unlike the FindByPrimaryKey methods, which fill a
                // ClinicDiagEnregisterData.
                this.data.ExecuteDataset(sql, queryParameterCollection, ds);

                return ds;
            }
            catch (Exception ex)
            {
                // Any failure, including a database error in the join, is rethrown as
                // LogonException with the original as its inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }


    }
}
