/*
 * Writes and reads requisition rows in C_REQUISITION, each identified by the four-column key
 * ITEMID, REQUISITIONNO, DIAGNOSEID and FROMTYPE, through the IDataAccess given to the
 * constructor. insertEntity and deleteEntity apply one statement to every row of the DataSet's
 * C_REQUISITION table. updateEntity walks only the pending changes and chooses INSERT, DELETE or
 * UPDATE for each row from its RowState. Each write treats zero affected rows as a failure, and
 * any exception leaves as a LogonException wrapping the original. The finders fill a new
 * RequisitionData under the C_REQUISITION table name.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
namespace EntityDAO.His.Doctor{
	/// <summary>
	/// RequisitionDAO 的摘要说明。
	/// </summary>
	public class RequisitionDAO:IEntityDAO
	{
		//容纳数据库访问实体
		private IDataAccess data=null;
		
		/// <summary>
		/// Leaves data null, so any call that reaches the database fails, and the failure is
		/// wrapped in a LogonException.
		/// </summary>
		public RequisitionDAO()
		{}
		/// <summary>
		/// All statements of this instance share this access object, which is stored without a null
		/// check.
		/// </summary>
		public RequisitionDAO(Sylatro.Data.IDataAccess data)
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
			// One try covers the whole loop, so the first failing row stops the rest. Earlier rows
			// have already been executed.
			try
			{ 
				//定义sql命令结构存储过程名称和参数列表
				SqlStruct sqlstruct=new SqlStruct();
				// Lists 14 columns and 14 colon-prefixed placeholders in the same order. Each
				// placeholder name must match one in ParamFields below.
				sqlstruct.SqlString="INSERT INTO C_REQUISITION (ITEMID,REQUISITIONNO,CHECKTYPE,AMOUNT,EXECOFFICEID,OCCURDATE,DOCTORID,INHOSID,CURRENTINHOSMARK,OPERATORID,DIAGNOSEID,FROMTYPE,CHECKFLAG,DETAILACCOUNTID) values (:ITEMID,:REQUISITIONNO,:CHECKTYPE,:AMOUNT,:EXECOFFICEID,:OCCURDATE,:DOCTORID,:INHOSID,:CURRENTINHOSMARK,:OPERATORID,:DIAGNOSEID,:FROMTYPE,:CHECKFLAG,:DETAILACCOUNTID)";
				sqlstruct.ParamFields=new Sylatro.Data.ParamField[]{	new Sylatro.Data.ParamField(":ITEMID","ITEMID"),
																		  new Sylatro.Data.ParamField(":REQUISITIONNO","REQUISITIONNO"),
                                                    						  new Sylatro.Data.ParamField(":CHECKTYPE","CHECKTYPE"),
                                                    						  new Sylatro.Data.ParamField(":AMOUNT","AMOUNT"),
                                                    						  new Sylatro.Data.ParamField(":EXECOFFICEID","EXECOFFICEID"),
                                                    						  new Sylatro.Data.ParamField(":OCCURDATE","OCCURDATE"),
                                                    						  new Sylatro.Data.ParamField(":DOCTORID","DOCTORID"),
                                                    						  new Sylatro.Data.ParamField(":INHOSID","INHOSID"),
                                                    						  new Sylatro.Data.ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                                    						  new Sylatro.Data.ParamField(":OPERATORID","OPERATORID"),
                                                    						  new Sylatro.Data.ParamField(":DIAGNOSEID","DIAGNOSEID"),
                                                    						  new Sylatro.Data.ParamField(":FROMTYPE","FROMTYPE"),
                                                    						  new Sylatro.Data.ParamField(":CHECKFLAG","CHECKFLAG"),
                                                    						  new Sylatro.Data.ParamField(":DETAILACCOUNTID","DETAILACCOUNTID")};
                               //执行插入命令
				
				foreach(DataRow row in entityData.Tables["C_REQUISITION"].Rows)
				{
				   // Every row of the table is inserted regardless of its RowState.
				   int rows = data.ExecuteNonQuery(row,sqlstruct);
				   // A count of zero stops the loop. For example, with three rows where the second
				   // inserts nothing, the first row has been sent and the third is never tried.
				   if (rows == 0)
				   {
					   // This is thrown inside the try, so the catch below wraps it again. The
					   // caller receives a LogonException whose inner exception carries this
					   // message.
					   throw new LogonException("插入没有成功");
				   }
				}
			}
			catch(Exception err)
			{
 				// Rewraps the error with the original message and inner exception, so every
 				// failure reaches the caller as a LogonException.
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
			// Replays the DataSet's pending edits one row at a time, choosing the statement from
			// each row's RowState.
			try
			{
				//用系统数据对象维护数据一致性
				SqlStruct sqlstruct=new SqlStruct();

				// GetChanges returns a copy with only the changed rows. With one added row, one
				// modified row and several unchanged rows, exactly two statements run. When
				// nothing is pending it returns null, and the Tables access throws, which is
				// wrapped as LogonException.
				foreach(DataRow row in entityData.GetChanges().Tables["C_REQUISITION"].Rows)
				{
					// One sqlstruct is shared by all iterations, so every case sets both the SQL
					// text and ParamFields before executing. Rows in any other state match no case
					// and run nothing.
					switch(row.RowState)
					{
						case DataRowState.Added:
						     // This is the same INSERT text as in insertEntity, and the two must
						     // be kept in step.
						     sqlstruct.SqlString="INSERT INTO C_REQUISITION (ITEMID,REQUISITIONNO,CHECKTYPE,AMOUNT,EXECOFFICEID,OCCURDATE,DOCTORID,INHOSID,CURRENTINHOSMARK,OPERATORID,DIAGNOSEID,FROMTYPE,CHECKFLAG,DETAILACCOUNTID) values (:ITEMID,:REQUISITIONNO,:CHECKTYPE,:AMOUNT,:EXECOFFICEID,:OCCURDATE,:DOCTORID,:INHOSID,:CURRENTINHOSMARK,:OPERATORID,:DIAGNOSEID,:FROMTYPE,:CHECKFLAG,:DETAILACCOUNTID)";
                    sqlstruct.ParamFields=new Sylatro.Data.ParamField[]{	new Sylatro.Data.ParamField(":ITEMID","ITEMID"),
                                                      new Sylatro.Data.ParamField(":REQUISITIONNO","REQUISITIONNO"),
                                                      new Sylatro.Data.ParamField(":CHECKTYPE","CHECKTYPE"),
                                                      new Sylatro.Data.ParamField(":AMOUNT","AMOUNT"),
                                                      new Sylatro.Data.ParamField(":EXECOFFICEID","EXECOFFICEID"),
                                                      new Sylatro.Data.ParamField(":OCCURDATE","OCCURDATE"),
                                                      new Sylatro.Data.ParamField(":DOCTORID","DOCTORID"),
                                                      new Sylatro.Data.ParamField(":INHOSID","INHOSID"),
                                                      new Sylatro.Data.ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                                      new Sylatro.Data.ParamField(":OPERATORID","OPERATORID"),
                                                      new Sylatro.Data.ParamField(":DIAGNOSEID","DIAGNOSEID"),
                                                      new Sylatro.Data.ParamField(":FROMTYPE","FROMTYPE"),
                                                      new Sylatro.Data.ParamField(":CHECKFLAG","CHECKFLAG"),
                                                      new Sylatro.Data.ParamField(":DETAILACCOUNTID","DETAILACCOUNTID")};

					   // Zero affected rows for an added row aborts the remaining changes.
					   int rows = data.ExecuteNonQuery(row,sqlstruct);
					   if (rows == 0)
					   {
						   throw new LogonException("插入没有成功");
					   }
					   break;
					   
						case DataRowState.Deleted:
							 // Matches on all four key columns, so only the exact requisition row
							 // is removed.
							 sqlstruct.SqlString="DELETE FROM C_REQUISITION WHERE ITEMID=:ITEMID AND REQUISITIONNO=:REQUISITIONNO AND DIAGNOSEID=:DIAGNOSEID AND FROMTYPE=:FROMTYPE";
                			 sqlstruct.ParamFields=new Sylatro.Data.ParamField[]{	
                                                      new Sylatro.Data.ParamField(":ITEMID","ITEMID"),
                                                      new Sylatro.Data.ParamField(":REQUISITIONNO","REQUISITIONNO"),
                                                      new Sylatro.Data.ParamField(":DIAGNOSEID","DIAGNOSEID"),
                                                      new Sylatro.Data.ParamField(":FROMTYPE","FROMTYPE")};
							//通过一个DataRow同时更新一个表中的数据，要求DataSet里要有DataRow的结构样式				 
							row.RejectChanges();
					       // RejectChanges has restored the deleted copy so that its key values
					       // can be read. Only the copy from GetChanges is affected, and the
					       // caller's row stays marked deleted.
					       int deleterows = data.ExecuteNonQuery(row,sqlstruct);
					       // Zero rows means no record with that four-part key existed, and this
					       // is reported as a failed delete.
					       if (deleterows == 0)
					       {
						       throw new LogonException("删除没有成功");
					       }
					       break;

						case DataRowState.Modified:
						     // The four key columns appear only in the WHERE clause, so an update
						     // rewrites the 10 other columns and can never move a row to a
						     // different key.
						     sqlstruct.SqlString="UPDATE C_REQUISITION SET CHECKTYPE=:CHECKTYPE,AMOUNT=:AMOUNT,EXECOFFICEID=:EXECOFFICEID,OCCURDATE=:OCCURDATE,DOCTORID=:DOCTORID,INHOSID=:INHOSID,CURRENTINHOSMARK=:CURRENTINHOSMARK,OPERATORID=:OPERATORID,CHECKFLAG=:CHECKFLAG,DETAILACCOUNTID=:DETAILACCOUNTID WHERE ITEMID=:ITEMID AND REQUISITIONNO=:REQUISITIONNO AND DIAGNOSEID=:DIAGNOSEID AND FROMTYPE=:FROMTYPE";
                    // Lists the 10 SET placeholders first, then the four key placeholders,
                    // mirroring their order in the statement.
                    sqlstruct.ParamFields=new Sylatro.Data.ParamField[]{
						                      new Sylatro.Data.ParamField(":CHECKTYPE","CHECKTYPE"),
                                              new Sylatro.Data.ParamField(":AMOUNT","AMOUNT"),
                                              new Sylatro.Data.ParamField(":EXECOFFICEID","EXECOFFICEID"),
                                              new Sylatro.Data.ParamField(":OCCURDATE","OCCURDATE"),
                                              new Sylatro.Data.ParamField(":DOCTORID","DOCTORID"),
                                              new Sylatro.Data.ParamField(":INHOSID","INHOSID"),
                                              new Sylatro.Data.ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                              new Sylatro.Data.ParamField(":OPERATORID","OPERATORID"),
                                              new Sylatro.Data.ParamField(":CHECKFLAG","CHECKFLAG"),
                                              new Sylatro.Data.ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
                                              new Sylatro.Data.ParamField(":ITEMID","ITEMID"),
                                              new Sylatro.Data.ParamField(":REQUISITIONNO","REQUISITIONNO"),
                                              new Sylatro.Data.ParamField(":DIAGNOSEID","DIAGNOSEID"),
                                              new Sylatro.Data.ParamField(":FROMTYPE","FROMTYPE")};

					      int updaterows = data.ExecuteNonQuery(row,sqlstruct);
					      // Zero rows means no record matched the four-part key, so the update is
					      // treated as failed.
					      if (updaterows == 0)
					      {
						      throw new LogonException("更新没有成功");
					      }
					      break;
					}
				}	
			}
			catch(Exception err)
			{
 				// Every failure, including the zero-count checks above and a null change set,
 				// leaves as a LogonException.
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

			// Deletes, by the four-part key, every row the caller passes in.
			try
			{
				 // The statement is built once outside the loop and reused for every row, because
				 // only the row values change.
				 SqlStruct sqlstruct=new SqlStruct();
				 sqlstruct.SqlString="DELETE FROM C_REQUISITION WHERE ITEMID=:ITEMID AND REQUISITIONNO=:REQUISITIONNO AND DIAGNOSEID=:DIAGNOSEID AND FROMTYPE=:FROMTYPE";
                   sqlstruct.ParamFields=new Sylatro.Data.ParamField[]{    
                                          new Sylatro.Data.ParamField(":ITEMID","ITEMID"),
                                          new Sylatro.Data.ParamField(":REQUISITIONNO","REQUISITIONNO"),
                                          new Sylatro.Data.ParamField(":DIAGNOSEID","DIAGNOSEID"),
                                          new Sylatro.Data.ParamField(":FROMTYPE","FROMTYPE")};
				// Uses the table's rows directly, whatever their RowState. Unlike updateEntity,
				// there is no GetChanges or RejectChanges step here.
				foreach(DataRow row in entityData.Tables["C_REQUISITION"].Rows)
				{
				

				   int rows = data.ExecuteNonQuery(row,sqlstruct);
				   // The first key with no matching record stops the loop, and earlier deletes
				   // have already been issued.
				   if (rows == 0)
				   {
					   throw new LogonException("删除没有成功");
				   }
				}
			}
			catch(Exception err)
			{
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
			// Filters on ITEMID alone, so it can return several rows that differ in REQUISITIONNO,
			// DIAGNOSEID or FROMTYPE.
			try
			{
				  SqlStruct sqlstruct=new SqlStruct();
                string sqlText="";
                //创建参数构造数组
                //定义实体
                QueryParameterCollection queryParameters;
                
                // A new typed RequisitionData is created on each call, so results never mix across
                // lookups.
                EntityData.His.Doctor.RequisitionData entityData=new  EntityData.His.Doctor.RequisitionData();
				sqlText=@"SELECT C_REQUISITION.ITEMID,C_REQUISITION.REQUISITIONNO,C_REQUISITION.CHECKTYPE,C_REQUISITION.AMOUNT,C_REQUISITION.EXECOFFICEID,C_REQUISITION.OCCURDATE,C_REQUISITION.DOCTORID,C_REQUISITION.INHOSID,C_REQUISITION.CURRENTINHOSMARK,C_REQUISITION.OPERATORID,C_REQUISITION.DIAGNOSEID,C_REQUISITION.FROMTYPE,C_REQUISITION.CHECKFLAG,C_REQUISITION.DETAILACCOUNTID from C_REQUISITION WHERE ITEMID=:ITEMID";
				
				//定义参数数量来构建参数对象
				queryParameters=new QueryParameterCollection(1);
				//ITEMID相应对应于主键0
				queryParameters.Add(":ITEMID",strKeyValue);				

				// Fills the C_REQUISITION table name that the write methods read, so the result
				// can be edited and passed back.
				data.ExecuteDataset(sqlText,queryParameters,entityData,"C_REQUISITION");
				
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
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			// Needs at least four list elements, in the order ITEMID, REQUISITIONNO, DIAGNOSEID,
			// FROMTYPE, and extra elements are ignored. With only three, reading KeyValue[3]
			// throws ArgumentOutOfRangeException, which is wrapped as LogonException.
			try
			{
				   SqlStruct sqlstruct=new SqlStruct();
                   string sqlText="";
                   //创建参数构造数组
                   //定义实体
                   QueryParameterCollection queryParameters;
                   
                   EntityData.His.Doctor.RequisitionData entityData=new  EntityData.His.Doctor.RequisitionData();
				// Filters on the full four-column key, which is the same condition the delete and
				// update statements use.
				sqlText=@"SELECT C_REQUISITION.ITEMID,C_REQUISITION.REQUISITIONNO,C_REQUISITION.CHECKTYPE,C_REQUISITION.AMOUNT,C_REQUISITION.EXECOFFICEID,C_REQUISITION.OCCURDATE,C_REQUISITION.DOCTORID,C_REQUISITION.INHOSID,C_REQUISITION.CURRENTINHOSMARK,C_REQUISITION.OPERATORID,C_REQUISITION.DIAGNOSEID,C_REQUISITION.FROMTYPE,C_REQUISITION.CHECKFLAG,C_REQUISITION.DETAILACCOUNTID from C_REQUISITION WHERE ITEMID=:ITEMID AND REQUISITIONNO=:REQUISITIONNO AND DIAGNOSEID=:DIAGNOSEID AND FROMTYPE=:FROMTYPE";
				
				//定义参数数量来构建参数对象
				queryParameters=new QueryParameterCollection(4);
				//ITEMID相应对应于主键0
				queryParameters.Add(":ITEMID",KeyValue[0]);				
				//REQUISITIONNO相应对应于主键1
				queryParameters.Add(":REQUISITIONNO",KeyValue[1]);				
				//DIAGNOSEID相应对应于主键2
				queryParameters.Add(":DIAGNOSEID",KeyValue[2]);				
				//FROMTYPE相应对应于主键3
				queryParameters.Add(":FROMTYPE",KeyValue[3]);				
				// Runs the query with the four parameters added above, in the same order as the
				// WHERE clause.
				data.ExecuteDataset(sqlText,queryParameters,entityData,"C_REQUISITION");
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
