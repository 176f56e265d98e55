/*
 * Reads and writes rows of the H_CHANGEHOS table (CHANGETYPE, ID, MEDICTYPE, STANDARD) through an
 * injected IDataAccess. Write methods take a DataSet holding an H_CHANGEHOS table and run one
 * parameterized statement per row. Each ParamField names a statement parameter and the column of
 * the same name. Lookups fill a changeHosmodeData DataSet by ID, or return the STANDARD amount for
 * a change type and medic type pair. Every non-constructor method rethrows failures as
 * LogonException, so callers see one exception type.
 */
using System;
using System.Data;
using Sylatro.Framework;

namespace EntityDAO.His.Medicare
{
	/// <summary>
	/// changeHosmodeDAO 的摘要说明。
	/// </summary>
	public class changeHosmodeDAO : IEntityDAO
	{
		//依赖注入过程
		private Sylatro.Data.IDataAccess data = null;
		/// <summary>
		/// Leaves data null, so any method called on an instance built this way throws inside its
		/// try block and surfaces as LogonException.
		/// </summary>
		public changeHosmodeDAO(){}
		public changeHosmodeDAO(Sylatro.Data.IDataAccess data)
		{
			this.data = data;
		}

		/// <summary>
		/// 添加实体对象。
		/// </summary>
		/// <param name="entityData">数据集。</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{	
				// Inserts every row whatever its RowState; the statement and parameter list are
				// built once and reused for each row.
				Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
				sqlStruct.SqlString="INSERT INTO H_CHANGEHOS (CHANGETYPE,ID,MEDICTYPE,STANDARD) values (@CHANGETYPE,@ID,@MEDICTYPE,@STANDARD)";
				Sylatro.Data.ParamField[] pfa=new Sylatro.Data.ParamField[4];
				pfa[0]=new Sylatro.Data.ParamField("@CHANGETYPE", "CHANGETYPE");
				pfa[1]=new Sylatro.Data.ParamField("@ID", "ID");
				pfa[2]=new Sylatro.Data.ParamField("@MEDICTYPE", "MEDICTYPE");
				pfa[3]=new Sylatro.Data.ParamField("@STANDARD", "STANDARD");
				sqlStruct.ParamFields=pfa;
				// The DataSet must contain a table named H_CHANGEHOS; if it is absent the indexer
				// returns null, the loop throws, and the catch wraps the error.
				foreach(DataRow row in entityData.Tables["H_CHANGEHOS"].Rows)
				{
					data.ExecuteNonQuery(row, sqlStruct);
				}				
			} 
			catch(Exception e)
			{
				// Keeps the original message and inner exception, changing only the exception
				// type.
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 跟新实体对象。
		/// </summary>
		/// <param name="entityData">数据集。</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				// One SqlStruct is shared across all rows, and each case resets both SqlString and
				// ParamFields before executing, so a row never runs with the statement left by a
				// row in another state.
				Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
				Sylatro.Data.ParamField[] pfa;
				// GetChanges returns a copy holding only added, deleted and modified rows, so
				// unchanged rows are never written; with no pending changes it returns null and
				// the Tables access throws, ending in LogonException.
				foreach( DataRow row in entityData.GetChanges().Tables["H_CHANGEHOS"].Rows)
				{
					switch(row.RowState)
					{
						case DataRowState.Added:
							//? 使用用户自定义SQL
							sqlStruct.SqlString="INSERT INTO H_CHANGEHOS (CHANGETYPE,ID,MEDICTYPE,STANDARD) values (@CHANGETYPE,@ID,@MEDICTYPE,@STANDARD)";
							//? 使用用户自定义SQL
							pfa=new Sylatro.Data.ParamField[4];
							pfa[0]=new Sylatro.Data.ParamField("@CHANGETYPE", "CHANGETYPE");
							pfa[1]=new Sylatro.Data.ParamField("@ID", "ID");
							pfa[2]=new Sylatro.Data.ParamField("@MEDICTYPE", "MEDICTYPE");
							pfa[3]=new Sylatro.Data.ParamField("@STANDARD", "STANDARD");
							sqlStruct.ParamFields=pfa;
							//? 具体执行过程
							data.ExecuteNonQuery(row, sqlStruct);
							break;
						// A deleted row's current values cannot be read, so RejectChanges restores
						// the row before the call, making its ID readable for @ID; this only
						// affects the copy from GetChanges, not the caller's DataSet.
						case DataRowState.Deleted:
							//? 使用用户自定义SQL
							sqlStruct.SqlString="DELETE H_CHANGEHOS WHERE ID=@ID";
							pfa=new Sylatro.Data.ParamField[1];
							pfa[0]=new Sylatro.Data.ParamField("@ID", "ID");
							sqlStruct.ParamFields=pfa;
							//? 使用用户自定义SQL
							//改变行的状态
							row.RejectChanges();
							//? 具体执行过程
							data.ExecuteNonQuery(row, sqlStruct);
							break;
						// ID is the key and is not itself updated; the parameters follow the
						// placeholder order of the statement, with @ID last.
						case DataRowState.Modified:
							//? 使用用户自定义SQL
							sqlStruct.SqlString="UPDATE H_CHANGEHOS SET CHANGETYPE=@CHANGETYPE,MEDICTYPE=@MEDICTYPE,STANDARD=@STANDARD WHERE ID=@ID";
							//? 使用用户自定义SQL
							pfa=new Sylatro.Data.ParamField[4];
							pfa[0]=new Sylatro.Data.ParamField("@CHANGETYPE", "CHANGETYPE");
							pfa[1]=new Sylatro.Data.ParamField("@MEDICTYPE", "MEDICTYPE");
							pfa[2]=new Sylatro.Data.ParamField("@STANDARD", "STANDARD");
							pfa[3]=new Sylatro.Data.ParamField("@ID", "ID");
							sqlStruct.ParamFields=pfa;
							//? 具体执行过程
							data.ExecuteNonQuery(row, sqlStruct);
							break;
					}
				}
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}
		
		/// <summary>
		/// 删除实体对象。
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
				sqlStruct.SqlString="DELETE H_CHANGEHOS WHERE ID=@ID";
				Sylatro.Data.ParamField[] pfa=new Sylatro.Data.ParamField[1];
				pfa[0]=new Sylatro.Data.ParamField("@ID", "ID");
				sqlStruct.ParamFields=pfa;
				foreach(DataRow row in entityData.Tables["H_CHANGEHOS"].Rows)
				{
					data.ExecuteNonQuery(row, sqlStruct);
				}
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 根据主键，查询实体对象。
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
				string strSql = "";
				Sylatro.Data.QueryParameterCollection qpc;
				EntityData.His.Medicare.changeHosmodeData ds = new EntityData.His.Medicare.changeHosmodeData();
				strSql="SELECT H_CHANGEHOS.CHANGETYPE,H_CHANGEHOS.ID,H_CHANGEHOS.MEDICTYPE,H_CHANGEHOS.STANDARD from H_CHANGEHOS WHERE ID=@ID";
				qpc = new Sylatro.Data.QueryParameterCollection(1);
				qpc.Add("@ID",strKeyValue);
				// Fills the typed changeHosmodeData under the table name H_CHANGEHOS, the same
				// name the write methods read, so the result can be edited and handed back to
				// updateEntity.
				data.ExecuteDataset(strSql,qpc,ds,"H_CHANGEHOS");
				return ds;
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 根据主键，查询实体对象。
		/// </summary>
		/// <param name="KeyValue">键值集合。</param>
		/// <returns>数据集。</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
				string strSql = "";
				Sylatro.Data.QueryParameterCollection qpc;
				EntityData.His.Medicare.changeHosmodeData ds = new EntityData.His.Medicare.changeHosmodeData();
				strSql="SELECT H_CHANGEHOS.CHANGETYPE,H_CHANGEHOS.ID,H_CHANGEHOS.MEDICTYPE,H_CHANGEHOS.STANDARD from H_CHANGEHOS WHERE ID=@ID";
				qpc = new Sylatro.Data.QueryParameterCollection(1);
				// Only the first element is used as the ID; an empty list throws
				// ArgumentOutOfRangeException, rethrown as LogonException.
				qpc.Add("@ID",KeyValue[0]);
				data.ExecuteDataset(strSql,qpc,ds,"H_CHANGEHOS");
				return ds;
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 查找满足条件的转院起付配制基础金额
		/// </summary>
		/// <param name="changeType">转院类型</param>
		/// <param name="medicType">就医类型</param>
		/// <returns>基础金额</returns>
		public decimal FindBasicMoney(string changeType,string medicType)
		{	
			try
			{
				object income;

				Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
				string strSql = "";
                
				Sylatro.Data.QueryParameterCollection qpc;

				EntityData.His.Medicare.changeHosmodeData ds = new EntityData.His.Medicare.changeHosmodeData();

				 // Both the change type and the medic type must match; no partial match is tried.
				 strSql = "SELECT standard FROM H_CHANGEHOS where changetype=@changeType and medictype=@medicType";
				
				qpc = new Sylatro.Data.QueryParameterCollection(2);
				qpc.Add("@changeType",changeType);
				qpc.Add("@medicType",medicType);
				

				income = data.ExecuteScalar(strSql, qpc);
                // This catches a matching row whose STANDARD is NULL, and also the case where no
                // row matches at all and ExecuteScalar returns null.
                if( income==null || income==System.DBNull.Value)
                {
                    throw new Exception("请正确维护转院起付配制！");
                }
				// Converts whatever numeric value the column returns, e.g. a stored 300 comes back
				// as 300m.
				return Convert.ToDecimal(income);
			}
			catch(Exception )
			{
				// Any failure, whether a database error, the missing-configuration case above or a
				// failed conversion, reaches the caller as this single message with no inner
				// exception.
				throw new Sylatro.ExceptionManagement.LogonException("请正确维护转院起付配制！");
			}

		}

	}
}
