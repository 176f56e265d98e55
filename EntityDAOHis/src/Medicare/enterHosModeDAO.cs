/*
 * Reads and writes rows of H_ENTHOS_MODE, keyed by ID and holding INHOSTIMES, MEDICTYPE,
 * PATIENTTYPE and STANDARD, through an injected IDataAccess. Write methods run one parameterized
 * statement per row of the DataSet's H_ENTHOS_MODE table. insertEntity and deleteEntity act on all
 * rows, updateEntity chooses by the RowState of pending changes, and update issues an UPDATE for
 * every row. Lookups fetch rows by ID, find the STANDARD amount for a medic type, patient type and
 * admission count, or list every row joined to two type tables for display. Failures are rethrown
 * as LogonException, except in DeleteById, which throws a plain Exception.
 */
using System;
using System.Data;
using Sylatro.Framework;

namespace EntityDAO.His.Medicare
{
	/// <summary>
	/// enterHosModeDAO 的摘要说明。
	/// </summary>
	public class enterHosModeDAO : IEntityDAO
	{
		//依赖注入过程
		private Sylatro.Data.IDataAccess data = null;
		/// <summary>
		/// Leaves data null, so any method on an instance built this way throws and surfaces as a
		/// wrapped exception.
		/// </summary>
		public enterHosModeDAO(){}
		public enterHosModeDAO(Sylatro.Data.IDataAccess data)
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
				// Inserts every row whatever its RowState, reusing one statement and one parameter
				// list for each row.
				Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
				sqlStruct.SqlString="INSERT INTO H_ENTHOS_MODE (ID,INHOSTIMES,MEDICTYPE,PATIENTTYPE,STANDARD) values (@ID,@INHOSTIMES,@MEDICTYPE,@PATIENTTYPE,@STANDARD)";
				Sylatro.Data.ParamField[] pfa=new Sylatro.Data.ParamField[5];
				pfa[0]=new Sylatro.Data.ParamField("@ID", "ID");
				pfa[1]=new Sylatro.Data.ParamField("@INHOSTIMES", "INHOSTIMES");
				pfa[2]=new Sylatro.Data.ParamField("@MEDICTYPE", "MEDICTYPE");
				pfa[3]=new Sylatro.Data.ParamField("@PATIENTTYPE", "PATIENTTYPE");
				pfa[4]=new Sylatro.Data.ParamField("@STANDARD", "STANDARD");
				sqlStruct.ParamFields=pfa;
				// The DataSet must contain an H_ENTHOS_MODE table; if it is missing, the null
				// table makes the loop throw, and the catch wraps the error.
				foreach(DataRow row in entityData.Tables["H_ENTHOS_MODE"].Rows)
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
		/// 跟新实体对象。
		/// </summary>
		/// <param name="entityData">数据集。</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
				Sylatro.Data.ParamField[] pfa;
				// Only rows in GetChanges are visited; with no pending changes GetChanges returns
				// null and this access throws, ending in LogonException.
				foreach( DataRow row in entityData.GetChanges().Tables["H_ENTHOS_MODE"].Rows)
				{
					switch(row.RowState)
					{
						case DataRowState.Added:
							//? 使用用户自定义SQL
							sqlStruct.SqlString="INSERT INTO H_ENTHOS_MODE (ID,INHOSTIMES,MEDICTYPE,PATIENTTYPE,STANDARD) values (@ID,@INHOSTIMES,@MEDICTYPE,@PATIENTTYPE,@STANDARD)";
							//? 使用用户自定义SQL
							pfa=new Sylatro.Data.ParamField[5];
							pfa[0]=new Sylatro.Data.ParamField("@ID", "ID");
							pfa[1]=new Sylatro.Data.ParamField("@INHOSTIMES", "INHOSTIMES");
							pfa[2]=new Sylatro.Data.ParamField("@MEDICTYPE", "MEDICTYPE");
							pfa[3]=new Sylatro.Data.ParamField("@PATIENTTYPE", "PATIENTTYPE");
							pfa[4]=new Sylatro.Data.ParamField("@STANDARD", "STANDARD");
							sqlStruct.ParamFields=pfa;
							//? 具体执行过程
							data.ExecuteNonQuery(row, sqlStruct);
							break;
						// The row is restored with RejectChanges before the call because a deleted
						// row's ID cannot be read otherwise; the rollback touches only the
						// GetChanges copy.
						case DataRowState.Deleted:
							//? 使用用户自定义SQL
							sqlStruct.SqlString="DELETE H_ENTHOS_MODE WHERE ID=@ID";
							pfa=new Sylatro.Data.ParamField[1];
							pfa[0]=new Sylatro.Data.ParamField("@ID", "ID");
							sqlStruct.ParamFields=pfa;
							//? 使用用户自定义SQL
							//改变行的状态
							row.RejectChanges();
							//? 具体执行过程
							data.ExecuteNonQuery(row, sqlStruct);
							break;
						// ID stays unchanged as the key, and the parameter list follows the
						// placeholder order of the statement, with @ID last; keep the two in step
						// when editing either.
						case DataRowState.Modified:
							//? 使用用户自定义SQL
							sqlStruct.SqlString="UPDATE H_ENTHOS_MODE SET INHOSTIMES=@INHOSTIMES,MEDICTYPE=@MEDICTYPE,PATIENTTYPE=@PATIENTTYPE,STANDARD=@STANDARD WHERE ID=@ID";
							//? 使用用户自定义SQL
							pfa=new Sylatro.Data.ParamField[5];
							pfa[0]=new Sylatro.Data.ParamField("@INHOSTIMES", "INHOSTIMES");
							pfa[1]=new Sylatro.Data.ParamField("@MEDICTYPE", "MEDICTYPE");
							pfa[2]=new Sylatro.Data.ParamField("@PATIENTTYPE", "PATIENTTYPE");
							pfa[3]=new Sylatro.Data.ParamField("@STANDARD", "STANDARD");
							pfa[4]=new Sylatro.Data.ParamField("@ID", "ID");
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
				sqlStruct.SqlString="DELETE H_ENTHOS_MODE WHERE ID=@ID";
				Sylatro.Data.ParamField[] pfa=new Sylatro.Data.ParamField[1];
				pfa[0]=new Sylatro.Data.ParamField("@ID", "ID");
				sqlStruct.ParamFields=pfa;
				// Deletes by each row's current ID regardless of RowState, so rows already marked
				// Deleted in the DataSet would throw when their ID is read.
				foreach(DataRow row in entityData.Tables["H_ENTHOS_MODE"].Rows)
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
				EntityData.His.Medicare.enterHosModeData ds = new EntityData.His.Medicare.enterHosModeData();
				// Fills the typed enterHosModeData under the table name the write methods read, so
				// the result can be edited and passed back to them.
				strSql="SELECT H_ENTHOS_MODE.ID,H_ENTHOS_MODE.INHOSTIMES,H_ENTHOS_MODE.MEDICTYPE,H_ENTHOS_MODE.PATIENTTYPE,H_ENTHOS_MODE.STANDARD from H_ENTHOS_MODE WHERE ID=@ID";
				qpc = new Sylatro.Data.QueryParameterCollection(1);
				qpc.Add("@ID",strKeyValue);
				data.ExecuteDataset(strSql,qpc,ds,"H_ENTHOS_MODE");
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
				EntityData.His.Medicare.enterHosModeData ds = new EntityData.His.Medicare.enterHosModeData();
				strSql="SELECT H_ENTHOS_MODE.ID,H_ENTHOS_MODE.INHOSTIMES,H_ENTHOS_MODE.MEDICTYPE,H_ENTHOS_MODE.PATIENTTYPE,H_ENTHOS_MODE.STANDARD from H_ENTHOS_MODE WHERE ID=@ID";
				qpc = new Sylatro.Data.QueryParameterCollection(1);
				// Only KeyValue[0] is used; an empty list throws ArgumentOutOfRangeException,
				// rethrown as LogonException.
				qpc.Add("@ID",KeyValue[0]);
			data.ExecuteDataset(strSql,qpc,ds,"H_ENTHOS_MODE");
				return ds;
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 查找满足条件的入院起付配制基础金额
		/// </summary>
		/// <param name="medictype">就医类型</param>
		/// <param name="patienttype">病人类型</param>
		/// <param name="inhostimes">入院次数（当年再入院</param>
		/// <returns>金额</returns>
		public decimal FindByBasicMoney(string medictype,string patienttype,int inhostimes)
		{	
			try
			{
				object income;

				Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
				string strSql = "";
                
				Sylatro.Data.QueryParameterCollection qpc;

				EntityData.His.Medicare.enterHosModeData ds = new EntityData.His.Medicare.enterHosModeData();

				 // All three criteria must match exactly. For example, inhostimes 2 finds only
				 // rows whose INHOSTIMES equals 2, with no fallback to a lower admission count.
				 strSql = "SELECT standard FROM H_ENTHOS_MODE where medictype=@medictype and patienttype=@patienttype and inhostimes=@inhostimes";
				
				qpc = new Sylatro.Data.QueryParameterCollection(3);
				qpc.Add("@medictype",medictype);
				qpc.Add("@patienttype",patienttype);
				// Passed as an int, unlike the two string criteria.
				qpc.Add("@inhostimes",inhostimes);
				

				income = data.ExecuteScalar(strSql, qpc);
                // A matching row with a NULL STANDARD passes this check, but Convert.ToDecimal
                // then throws on DBNull, and the catch turns that into the same message.
                if(income==null)
                {
                    throw new Exception("请正确维护入院起付配制！");
                }
				return Convert.ToDecimal(income);
			}
			catch(Exception )
			{
				// Every failure, database errors included, reaches the caller as this single
				// message with no inner exception.
				throw new Sylatro.ExceptionManagement.LogonException("请正确维护入院起付配制！");
			}

		}

		/// <summary>
		/// 获取终所有入院起付（标准信息）
		/// </summary>
		/// <returns>数据包</returns>
		public DataSet FindAll()
		{
			try
			{
				Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
				string strSql = "";

				EntityData.His.Medicare.enterHosModeData ds = new EntityData.His.Medicare.enterHosModeData();

                // PATIENTTYPE is stored as text and PERSONTYPEID is numeric, so each branch
                // converts PATIENTTYPE with a function its own database provides.
                if (data.DatabaseType == Sylatro.Data.DatabaseType.Oracle)
				{
					// For example, a PATIENTTYPE of '03' converts to 3 and joins to PERSONTYPEID
					// 3. The MEDICTYPE and PATIENTTYPE columns in the result carry display names,
					// not codes. Rows without a matching type in both tables are left out by the
					// inner join.
					strSql="select h.id,T_REBATETYPE.REBATENAME as MEDICTYPE,p.PERSONTYPE as PATIENTTYPE,h.INHOSTIMES,h.STANDARD " + 
						"from H_ENTHOS_MODE h,T_MEDIPERSON_TYPE p,T_REBATETYPE " + 
						"where to_number(h.PATIENTTYPE)=p.PERSONTYPEID and h.MEDICTYPE=T_REBATETYPE.REBATEID";
				}
				else
				{
					strSql="select h.id,T_REBATETYPE.REBATENAME as MEDICTYPE,p.PERSONTYPE as PATIENTTYPE,h.INHOSTIMES,h.STANDARD " + 
						"from H_ENTHOS_MODE h,T_MEDIPERSON_TYPE p,T_REBATETYPE " + 
						"where int(h.PATIENTTYPE)=p.PERSONTYPEID and h.MEDICTYPE=T_REBATETYPE.REBATEID";
				}

				// Uses the overload without parameters, since the query has no placeholders.
				data.ExecuteDataset(strSql, ds, "H_ENTHOS_MODE");
				return ds;
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		
		}
				
		/// <summary>
		/// 修改实体对象。
		/// </summary>
		/// <param name="entityData">数据集。</param>
		public void update(DataSet entityData)
		{
			try
			{
				Sylatro.Data.SqlStruct sqlStruct = new Sylatro.Data.SqlStruct();
				Sylatro.Data.ParamField[] pfa;
				// Unlike updateEntity, this ignores RowState and writes every row in the table, so
				// added or unchanged rows are also sent as updates by ID.
				foreach( DataRow row in entityData.Tables["H_ENTHOS_MODE"].Rows)
				{
					//? 使用用户自定义SQL
					sqlStruct.SqlString="UPDATE H_ENTHOS_MODE SET INHOSTIMES=@INHOSTIMES,MEDICTYPE=@MEDICTYPE,PATIENTTYPE=@PATIENTTYPE,STANDARD=@STANDARD WHERE ID=@ID";
					//? 使用用户自定义SQL
					pfa=new Sylatro.Data.ParamField[5];
					pfa[0]=new Sylatro.Data.ParamField("@INHOSTIMES", "INHOSTIMES");
					pfa[1]=new Sylatro.Data.ParamField("@MEDICTYPE", "MEDICTYPE");
					pfa[2]=new Sylatro.Data.ParamField("@PATIENTTYPE", "PATIENTTYPE");
					pfa[3]=new Sylatro.Data.ParamField("@STANDARD", "STANDARD");
					pfa[4]=new Sylatro.Data.ParamField("@ID", "ID");
					sqlStruct.ParamFields=pfa;
					//? 具体执行过程
					data.ExecuteNonQuery(row, sqlStruct);
				}
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
			
		}
		

		/// <summary>
		/// 删除入院起付配制记录
		/// </summary>
		/// <param name="id">记录ID</param>
		public void DeleteById(string id)
		{
			try
			{
				// SQL语句
				string strSql = string.Empty;
				// 参数集合
				Sylatro.Data.QueryParameterCollection qpc = new Sylatro.Data.QueryParameterCollection(1);

				// The only method here that takes a bare ID string instead of a DataSet row.
				strSql = "DELETE FROM H_ENTHOS_MODE WHERE ID=@ID";
				qpc.Add("@ID",id);
				data.ExecuteNonQuery(strSql, qpc);
			}
			catch (Exception ex)
			{
				// Rethrows as a plain Exception that keeps the message and inner exception, so
				// callers catching LogonException will not catch failures from this method.
				throw new Exception(ex.Message, ex);
			}
		}
	}
}
