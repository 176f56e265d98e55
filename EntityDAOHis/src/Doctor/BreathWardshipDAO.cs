/*
 * Persists and reads breathing-monitoring records in the R_BREATHWARDSHIP table through the
 * IDataAccess given to the constructor. insertEntity and updateEntity run one parameterized
 * statement for each row of the DataSet's R_BREATHWARDSHIP table. deleteEntity walks only the
 * pending changes and acts on rows marked deleted. The finders fill a new BreathWardshipData under
 * that same table name, so their results can be edited and passed back to the write methods. Every
 * method turns any failure, including a missing table or an unset data field, into a
 * LogonException that keeps the original as its inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Doctor;
using Sylatro.Framework;
namespace EntityDAO.His.Doctor
{
	/// <summary>
	/// BreathWardshipDAO 的摘要说明。
	/// </summary>
	public class BreathWardshipDAO:IEntityDAO
	{
		//容纳数据库访问实体
		private IDataAccess data=null;
		
		
		/// <summary>
		/// Leaves data null, so any later call that reaches the database fails with a
		/// NullReferenceException, which the methods wrap in a LogonException.
		/// </summary>
		public BreathWardshipDAO()
		{}
		/// <summary>
		/// Every statement this instance runs goes through this one access object, which is stored
		/// as given without a null check.
		/// </summary>
		public BreathWardshipDAO(Sylatro.Data.IDataAccess data)
		{
			 this.data=data;
		}
		#region 向数据层添加一个实体（insertEntity）
		/// <summary>
		/// 向数据层添加一个实体数据（insertEntity）
		/// </summary>
		///<param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			// One try covers the whole loop, so a failure on one row stops the remaining rows.
			// Rows before it have already been passed to ExecuteNonQuery.
			try
			{ 
				//定义sql命令结构存储过程名称和参数列表
				SqlStruct sqlstruct=new SqlStruct();
				// The column list and the placeholder list run in the same order, 18 entries each.
				// Adding a column means extending both lists and the ParamFields array below.
				sqlstruct.SqlString="INSERT INTO R_BREATHWARDSHIP (BALLONET,BE,BREATH,BREATHMODE,FREQUEWCY,GASRESSTANCE,HUMIDITY,ILLNESSOBSEVRE,INHOSID,NURSEEFFECT,NURSENAME,OXYGEN,PCO,PH,PO,REACORDID,RECORDDATE,SPILEDEEPTH) values (@BALLONET,@BE,@BREATH,@BREATHMODE,@FREQUEWCY,@GASRESSTANCE,@HUMIDITY,@ILLNESSOBSEVRE,@INHOSID,@NURSEEFFECT,@NURSENAME,@OXYGEN,@PCO,@PH,@PO,@REACORDID,@RECORDDATE,@SPILEDEEPTH)";
				// Each ParamField pairs a placeholder in the SQL text with the name of the DataRow
				// column meant to supply its value for the row passed to ExecuteNonQuery.
				sqlstruct.ParamFields=new Sylatro.Data.ParamField[]{	new Sylatro.Data.ParamField("@BALLONET","BALLONET"),
																		  new Sylatro.Data.ParamField("@BE","BE"),
                                                    						  new Sylatro.Data.ParamField("@BREATH","BREATH"),
                                                    						  new Sylatro.Data.ParamField("@BREATHMODE","BREATHMODE"),
                                                    						  new Sylatro.Data.ParamField("@FREQUEWCY","FREQUEWCY"),
                                                    						  new Sylatro.Data.ParamField("@GASRESSTANCE","GASRESSTANCE"),
                                                    						  new Sylatro.Data.ParamField("@HUMIDITY","HUMIDITY"),
                                                    						  new Sylatro.Data.ParamField("@ILLNESSOBSEVRE","ILLNESSOBSEVRE"),
                                                    						  new Sylatro.Data.ParamField("@INHOSID","INHOSID"),
                                                    						  new Sylatro.Data.ParamField("@NURSEEFFECT","NURSEEFFECT"),
                                                    						  new Sylatro.Data.ParamField("@NURSENAME","NURSENAME"),
                                                    						  new Sylatro.Data.ParamField("@OXYGEN","OXYGEN"),
                                                    						  new Sylatro.Data.ParamField("@PCO","PCO"),
                                                    						  new Sylatro.Data.ParamField("@PH","PH"),
                                                    						  new Sylatro.Data.ParamField("@PO","PO"),
                                                    						  new Sylatro.Data.ParamField("@REACORDID","REACORDID"),
                                                    						  new Sylatro.Data.ParamField("@RECORDDATE","RECORDDATE"),
                                                    						  new Sylatro.Data.ParamField("@SPILEDEEPTH","SPILEDEEPTH")};
                               //执行插入命令
				
				foreach(DataRow row in entityData.Tables["R_BREATHWARDSHIP"].Rows)
				{
                               // Every row of the table is inserted, whatever its RowState, so
                               // callers pass a DataSet holding only the new records. The returned
                               // count is not examined here.
                               data.ExecuteNonQuery(row,sqlstruct);
				}
			}
			catch(Exception err)
			{
 				// Rewraps the error as a LogonException carrying the original message and inner
 				// exception, so callers see one exception type for database and data errors alike.
 				throw new LogonException(err.Message, err);
			}
		}
		#endregion
		#region 向数据层更新一个实体（updateEntity）
		/// <summary>
		/// 向数据层更新一个实体数据（updateEntity）
		/// </summary>
		///<param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
			// Follows the same shape as insertEntity: one statement is built once and reused for
			// every row, inside a try that covers the whole loop.
			try
			{
				SqlStruct sqlstruct=new SqlStruct();
			    // REACORDID is the only key in the WHERE clause and is not among the SET columns,
			    // so this method cannot change a record's id. The other 17 columns are overwritten
			    // from the row.
			    sqlstruct.SqlString="UPDATE R_BREATHWARDSHIP SET BALLONET=@BALLONET,BE=@BE,BREATH=@BREATH,BREATHMODE=@BREATHMODE,FREQUEWCY=@FREQUEWCY,GASRESSTANCE=@GASRESSTANCE,HUMIDITY=@HUMIDITY,ILLNESSOBSEVRE=@ILLNESSOBSEVRE,INHOSID=@INHOSID,NURSEEFFECT=@NURSEEFFECT,NURSENAME=@NURSENAME,OXYGEN=@OXYGEN,PCO=@PCO,PH=@PH,PO=@PO,RECORDDATE=@RECORDDATE,SPILEDEEPTH=@SPILEDEEPTH WHERE REACORDID=@REACORDID";
			   // REACORDID is listed last here, matching where it appears in the statement.
			   sqlstruct.ParamFields=new Sylatro.Data.ParamField[]{
						                      new Sylatro.Data.ParamField("@BALLONET","BALLONET"),
                                              new Sylatro.Data.ParamField("@BE","BE"),
                                              new Sylatro.Data.ParamField("@BREATH","BREATH"),
                                              new Sylatro.Data.ParamField("@BREATHMODE","BREATHMODE"),
                                              new Sylatro.Data.ParamField("@FREQUEWCY","FREQUEWCY"),
                                              new Sylatro.Data.ParamField("@GASRESSTANCE","GASRESSTANCE"),
                                              new Sylatro.Data.ParamField("@HUMIDITY","HUMIDITY"),
                                              new Sylatro.Data.ParamField("@ILLNESSOBSEVRE","ILLNESSOBSEVRE"),
                                              new Sylatro.Data.ParamField("@INHOSID","INHOSID"),
                                              new Sylatro.Data.ParamField("@NURSEEFFECT","NURSEEFFECT"),
                                              new Sylatro.Data.ParamField("@NURSENAME","NURSENAME"),
                                              new Sylatro.Data.ParamField("@OXYGEN","OXYGEN"),
                                              new Sylatro.Data.ParamField("@PCO","PCO"),
                                              new Sylatro.Data.ParamField("@PH","PH"),
                                              new Sylatro.Data.ParamField("@PO","PO"),
                                              new Sylatro.Data.ParamField("@RECORDDATE","RECORDDATE"),
                                              new Sylatro.Data.ParamField("@SPILEDEEPTH","SPILEDEEPTH"),
                                              new Sylatro.Data.ParamField("@REACORDID","REACORDID")};

				foreach(DataRow row in entityData.Tables["R_BREATHWARDSHIP"].Rows)
				{
                  // Rows are sent whatever their RowState, so an unchanged row is rewritten with
                  // its own values. An update that matches no REACORDID is not treated as a
                  // failure, because the count is not checked.
                  data.ExecuteNonQuery(row,sqlstruct);
				}
			}
			catch(Exception err)
			{
 				throw new LogonException(err.Message, err);
			}
		}
		#endregion
		#region 从数据层删除实体（deleteEntity）
		/// <summary>
		/// 从数据层删除一个实体（deleteEntity）
		/// </summary>
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{

			// Deletes by REACORDID only those rows the caller has marked deleted in the DataSet.
			try
			{

				// GetChanges returns a copy holding only the changed rows, so the caller's own
				// DataSet keeps its deletions pending. When nothing is pending it returns null,
				// and the Tables access throws, which surfaces as a LogonException.
				foreach(DataRow row in entityData.GetChanges().Tables["R_BREATHWARDSHIP"].Rows)
				{
					// Added and modified rows in the change set are skipped, so only rows marked
					// deleted produce a DELETE.
					if (row.RowState == DataRowState.Deleted)
					{
						 SqlStruct sqlstruct=new SqlStruct();
						 // The placeholder here and the ParamField name below both use the
						 // :REACORDID spelling, and the two must stay identical.
						 sqlstruct.SqlString="DELETE FROM R_BREATHWARDSHIP WHERE REACORDID=:REACORDID";
				         sqlstruct.ParamFields=new Sylatro.Data.ParamField[]{    
                                          new Sylatro.Data.ParamField(":REACORDID","REACORDID")};
				

						//通过一个DataRow同时更新一个表中的数据，要求DataSet里要有DataRow的结构样式
						row.RejectChanges();
						// RejectChanges has already turned the deleted copy back into an unchanged
						// row, because a deleted DataRow's current values cannot be read.
						// REACORDID is therefore taken from the restored original values, and only
						// the copy is affected.
						data.ExecuteNonQuery(row,sqlstruct);
					}
				}
			}
			catch(Exception err)
			{
 				// Every failure, including the null change set, leaves as a LogonException with
 				// the original as its inner exception.
 				throw new LogonException(err.Message, err);
			}

		}
		#endregion
		#region 按主键查询得到一个实体数据（FindByPrimaryKey）
		/// <summary>
		/// 按主键查询得到一个实体数据（FindByPrimaryKey）
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Looks up records by the single REACORDID key value passed as any object.
			try
			{
				  SqlStruct sqlstruct=new SqlStruct();
                  string sqlText="";
                  //创建参数构造数组
                  //定义实体
                  QueryParameterCollection queryParameters;
                  
                  // A new typed BreathWardshipData is created on each call, so results never
                  // accumulate across calls.
                  BreathWardshipData entityData=new  BreathWardshipData();
				// Selects all 18 columns by name, filtered only by REACORDID.
				sqlText=@"SELECT R_BREATHWARDSHIP.BALLONET,R_BREATHWARDSHIP.BE,R_BREATHWARDSHIP.BREATH,R_BREATHWARDSHIP.BREATHMODE,R_BREATHWARDSHIP.FREQUEWCY,R_BREATHWARDSHIP.GASRESSTANCE,R_BREATHWARDSHIP.HUMIDITY,R_BREATHWARDSHIP.ILLNESSOBSEVRE,R_BREATHWARDSHIP.INHOSID,R_BREATHWARDSHIP.NURSEEFFECT,R_BREATHWARDSHIP.NURSENAME,R_BREATHWARDSHIP.OXYGEN,R_BREATHWARDSHIP.PCO,R_BREATHWARDSHIP.PH,R_BREATHWARDSHIP.PO,R_BREATHWARDSHIP.REACORDID,R_BREATHWARDSHIP.RECORDDATE,R_BREATHWARDSHIP.SPILEDEEPTH from R_BREATHWARDSHIP WHERE REACORDID=@REACORDID";
				
				//定义参数数量来构建参数对象
				queryParameters=new QueryParameterCollection(1);
				//REACORDID相应对应于主键0
				queryParameters.Add("@REACORDID",strKeyValue);				

				// Fills the matching rows into a table named R_BREATHWARDSHIP. That is the name
				// the insert, update and delete methods look up.
				data.ExecuteDataset(sqlText,queryParameters,entityData,"R_BREATHWARDSHIP");

				// The typed set is returned as a plain DataSet, and callers may cast it back to
				// BreathWardshipData.
				return entityData;
			}
			catch(Exception err)
			{
 				throw new  LogonException( err.Message,err);
			}
	
		}
		#endregion
		#region 按主键查询得到一个实体数据（FindByPrimaryKey）
		/// <summary>
		/// 按主键查询得到一个实体数据（FindByPrimaryKey）
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			// Takes the key as a list, for callers that treat keys generically.
			try
			{
				   SqlStruct sqlstruct=new SqlStruct();
                   string sqlText="";
                   //创建参数构造数组
                   //定义实体
                   QueryParameterCollection queryParameters;
                   
                   BreathWardshipData entityData=new  BreathWardshipData();
				sqlText=@"SELECT R_BREATHWARDSHIP.BALLONET,R_BREATHWARDSHIP.BE,R_BREATHWARDSHIP.BREATH,R_BREATHWARDSHIP.BREATHMODE,R_BREATHWARDSHIP.FREQUEWCY,R_BREATHWARDSHIP.GASRESSTANCE,R_BREATHWARDSHIP.HUMIDITY,R_BREATHWARDSHIP.ILLNESSOBSEVRE,R_BREATHWARDSHIP.INHOSID,R_BREATHWARDSHIP.NURSEEFFECT,R_BREATHWARDSHIP.NURSENAME,R_BREATHWARDSHIP.OXYGEN,R_BREATHWARDSHIP.PCO,R_BREATHWARDSHIP.PH,R_BREATHWARDSHIP.PO,R_BREATHWARDSHIP.REACORDID,R_BREATHWARDSHIP.RECORDDATE,R_BREATHWARDSHIP.SPILEDEEPTH from R_BREATHWARDSHIP WHERE REACORDID=@REACORDID";
				
				//定义参数数量来构建参数对象
				queryParameters=new QueryParameterCollection(1);
				//REACORDID相应对应于主键0
				queryParameters.Add("@REACORDID",KeyValue[0]);				
				// Only KeyValue[0] feeds the query, and extra elements are ignored. An empty list
				// throws ArgumentOutOfRangeException before the query runs, and a null list throws
				// NullReferenceException; both are wrapped as LogonException.
				data.ExecuteDataset(sqlText,queryParameters,entityData,"R_BREATHWARDSHIP");
				return entityData;
			}
			catch(Exception err)
			{
 				throw new  LogonException( err.Message,err);
			}
		}
		#endregion
		#region 按住院号得到呼吸监测信息
		/// <summary>
		/// 按住院号得到呼吸监测信息
		/// </summary>
		/// <param name="InhosID"></param>
		/// <returns></returns>
		public DataSet FindBreathInfo(string InhosID)
		{
			// Returns every breathing record stored for one INHOSID value.
			try
			{
				SqlStruct sqlstruct=new SqlStruct();
				string sqlText="";
				//创建参数构造数组
				//定义实体
				QueryParameterCollection queryParameters;
                   
				BreathWardshipData entityData=new  BreathWardshipData();
				// Filters by INHOSID rather than the REACORDID key, so all records that share that
				// value come back, not just one. SELECT * takes whichever columns the table holds.
				sqlText=@"SELECT * from R_BREATHWARDSHIP WHERE INHOSID=@INHOSID";
				
				//定义参数数量来构建参数对象
				queryParameters=new QueryParameterCollection(1);
				//INHOSID对应于住院号
				queryParameters.Add("@INHOSID",InhosID);				
				// Fills the same R_BREATHWARDSHIP table name as the key lookups, so the result
				// works with the write methods.
				data.ExecuteDataset(sqlText,queryParameters,entityData,"R_BREATHWARDSHIP");
				return entityData;
			}
			catch(Exception err)
			{
				throw new  LogonException( err.Message,err);
			}
		}
		#endregion
	}
}
