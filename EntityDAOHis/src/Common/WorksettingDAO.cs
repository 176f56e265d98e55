/*
 * Reads and writes per-operator settings rows in T_WORKSETTING, each carrying an ATTRIBUTE with
 * its ATTRIBUTEVALUE and CONTROLTYPE for an OPERATORID. Writes take a DataSet and pass its rows
 * one at a time to IDataAccess.ExecuteNonQuery, together with a SqlStruct that maps placeholders
 * to column names. The insert methods act only on rows marked Added, updateEntity chooses the
 * statement from each row's RowState, and the delete and NewUpdateEntity methods send every row.
 * Lookups return either a WorksettingData or a plain DataSet, and several of them join T_OPERATOR,
 * T_USERS and T_OFFICE to add operator, user and office details. Every method rethrows failures as
 * LogonException.
 */
using System;
using System.Data;
using EntityData.His.Common;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;


namespace EntityDAO.His.Common
{	
	/// <summary>
	/// 工作设置数据访问对象：对表T_WORKSETTING进行增删改查
	/// </summary>
	public class WorksettingDao : IEntityDAO
	{			
		/// <summary>
		/// 数据访问帮助类
		/// </summary>
		private IDataAccess data;		
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="data">数据访问帮助实例</param>
		public WorksettingDao(IDataAccess data)
		{
			this.data = data;
		}
		/// <summary>
		/// 新增记录
		/// </summary>
		/// <param name="entityData">实体对象</param>
		public void insertEntity(DataSet entityData)
		{		
			try
			{ 
				SqlStruct ss = 	new SqlStruct();
				// Each ParamField pairs a placeholder with the DataRow column that ExecuteNonQuery
				// reads its value from.
				ss.SqlString =	"INSERT INTO T_WORKSETTING (OPERATORID,ATTRIBUTE,ATTRIBUTEVALUE,CONTROLTYPE) values (:OPERATORID,:ATTRIBUTE,:ATTRIBUTEVALUE,:CONTROLTYPE)";
				ss.ParamFields = new ParamField[] {
					new ParamField(":OPERATORID",  "OPERATORID"),
					new ParamField(":ATTRIBUTE",  "ATTRIBUTE"),
					new ParamField(":ATTRIBUTEVALUE",  "ATTRIBUTEVALUE"),
					new ParamField(":CONTROLTYPE",  "CONTROLTYPE")};
				// Only the first table is read, and only Added rows are written. Unchanged and
				// modified rows are skipped, and RowState is not reset here.
				foreach(DataRow dr in entityData.Tables[0].Rows)
				{
					if(dr.RowState == DataRowState.Added)
					{
						data.ExecuteNonQuery(dr,ss);
					}
				}
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message, er);
			}
		}
		/// <summary>
		/// 删除一条记录
		/// </summary>
		/// <param name="entityData">实体对象</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{ 
				SqlStruct ss = 	new SqlStruct();
				// Deletes by operator alone, so a single row removes every setting of that
				// operator. All rows are sent, whatever their RowState.
				ss.SqlString =	"DELETE FROM T_WORKSETTING WHERE OPERATORID=:OPERATORID";
				ss.ParamFields = new ParamField[] {
					new ParamField(":OPERATORID",  "OPERATORID")};
				foreach(DataRow dr in entityData.Tables[0].Rows)
				{
					data.ExecuteNonQuery(dr,ss);
				}
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message, er);
			}
		}
		/// <summary>
		/// 修改一条记录
		/// </summary>
		/// <param name="entityData">实体对象</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				// When there are no pending changes, nothing is sent and AcceptChanges is not
				// reached.
				if(entityData.GetChanges() == null)
					return;
				SqlStruct ss; 
				// For each row, SQL is generated from the whole entityData for that row's
				// operation type. The affected-row counts go into locals and are not checked.
				SqlGenerator sg = SqlGenerator.Instance();
				foreach(DataRow dr in entityData.Tables[0].Rows)
				{
					switch(dr.RowState)
					{
						case DataRowState.Added:
							ss = sg.GenerateSql(entityData, SqlOperationType.Insert);
							int countI =
								data.ExecuteNonQuery(dr, ss);
							break;
						case DataRowState.Deleted:
							ss = sg.GenerateSql(entityData, SqlOperationType.Delete);
							// A Deleted row's current values cannot be read. RejectChanges
							// restores the original values so the row can supply its key to the
							// DELETE.
							dr.RejectChanges();
							int countD = 
								data.ExecuteNonQuery(dr, ss);
							break;
						case DataRowState.Modified:
							ss = sg.GenerateSql(entityData, SqlOperationType.Update);
							int countU = data.ExecuteNonQuery(dr, ss);
							break;
						default:
							break;
					}
				}
				// Runs only when no statement threw. An exception skips it, so rows that were not
				// reached keep their pending state.
				entityData.AcceptChanges();
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message, er);
			}
		}
		/// <summary>
		/// 根据记录号查询并填充对象
		/// </summary>
		/// <param name="OPERATORID">记录号</param>
		/// <returns>数据集</returns>
		public DataSet FindByPrimaryKey(object OPERATORID)
		{
			try
			{
				//查询SQL语句赋值
				string sql = "SELECT * FROM T_WORKSETTING WHERE OPERATORID=:OPERATORID ORDER BY ATTRIBUTE";
				//生成包含绑定变量名称和赋值的数组
				WorksettingData wQueryObject =new WorksettingData();
				//定义并赋值绑定变量类型和变量值的数组
				QueryParameterCollection qpc = new QueryParameterCollection(1);
				// Results are filled into a WorksettingData under the table name T_WORKSETTING,
				// sorted by ATTRIBUTE.
				qpc.Add(":OPERATORID",OPERATORID);
				//依据查询参数查询并填充对象

				data.ExecuteDataset(sql,qpc,wQueryObject,"T_WORKSETTING");
				return wQueryObject;			
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message, er);
			}
		}

		/// <summary>
		/// 根据记录号查询并填充对象
		/// </summary>
		/// <param name="OPERATORID">记录号</param>
		/// <returns>数据集</returns>
		public bool FindOPERATORID(object OPERATORID)
		{
			try
			{
				//查询SQL语句赋值
				string sql = "SELECT COUNT(*) FROM T_OPERATOR TR,T_USERS TU,T_WORKSETTING TW WHERE TW.OPERATORID=TR.OPERATORID AND TR.USERID=TU.USERID AND TR.OPERATORID=:OPERATORID";
				//生成包含绑定变量名称和赋值的数组
				WorksettingData wQueryObject =new WorksettingData();
				//定义并赋值绑定变量类型和变量值的数组
				QueryParameterCollection qpc = new QueryParameterCollection(1);
				qpc.Add(":OPERATORID",OPERATORID);
				//依据查询参数查询并填充对象

				int count = Convert.ToInt32(data.ExecuteScalar(sql,qpc));
				// Any positive count, such as 3 settings rows, gives true.
				if(count == 0)
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message, er);
			}
		}

		/// <summary>
		/// 初始化工作设置表
		/// </summary>
		/// <returns>数据集</returns>
		public DataSet Initial()
		{
			// The DELETE has no condition and removes every row of T_WORKSETTING. It is run
			// through ExecuteDataset, and the WorksettingData is returned as that call left it.
			try
			{
				//查询SQL语句赋值
				string sql = "DELETE FROM T_WORKSETTING ";
				//生成包含绑定变量名称和赋值的数组
				WorksettingData wQueryObject =new WorksettingData();
				//依据查询参数查询并填充对象
				data.ExecuteDataset(sql,wQueryObject,"T_WORKSETTING");
				return wQueryObject;	
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message,er);
			}
		}
		/// <summary>
		/// 根据记录号查询并填充对象
		/// </summary>
		/// <returns>数据集</returns>
		public DataSet FindOPERATORNO()
		{
			try
			{
				//SQL生成
				SqlStruct ss = new SqlStruct();
				string sql = "";
				DataSet outObject = new DataSet();
				// Returns one OPERATORID per settings row, so an operator with several attributes
				// appears several times.
				sql = "SELECT OPERATORID FROM T_WORKSETTING";
				//定义参数变量并赋值
				data.ExecuteDataset(sql, outObject, "T_WORKSETTING");
				return outObject;
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message, er);
			}
		}

		/// <summary>
		/// 根据操作员ID和tab页名查询对应的设置项目
		/// </summary>
		/// <param name="OperatorID">操作员ID</param>
		/// <param name="Attribute">tab页名称</param>
		/// <returns>数据集</returns>
		public DataSet FindOperatorSettingByOperatorID(string OperatorID,string Attribute)
		{
			try
			{
				//SQL生成
				SqlStruct ss = new SqlStruct();
				string sql = "";
				WorksettingData outObject = new WorksettingData();
				// Both the operator and the attribute (the tab page name) must match.
				sql = "SELECT * FROM T_WORKSETTING WHERE OPERATORID =:OPERATORID  AND ATTRIBUTE =:ATTRIBUTE";
				QueryParameterCollection qpc = new QueryParameterCollection(2);
				qpc.Add(":OPERATORID", OperatorID);
				qpc.Add(":ATTRIBUTE", Attribute);
				//定义参数变量并赋值
				data.ExecuteDataset(sql, qpc, outObject, "T_WORKSETTING");
				return outObject;
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message, er);
			}
		}

		/// <summary>
		/// Check the OperatorNO has existed
		/// </summary>
		/// <returns>true or false</returns>
		public bool FindOPERATORNO(object OPERATORNO)
		{
			try
			{
				//查询SQL语句赋值
				string sql = "SELECT Count(*) FROM T_WORKSETTING WHERE OPERATORID=:OPERATORID";
				//生成包含绑定变量名称和赋值的数组
				WorksettingData wQueryObject =new WorksettingData();
				//定义并赋值绑定变量类型和变量值的数组
				QueryParameterCollection qpc = new QueryParameterCollection(1);
				qpc.Add(":OPERATORID",OPERATORNO);
				//依据查询参数查询并填充对象
				int count = Convert.ToInt32(data.ExecuteScalar(sql,qpc));
				if(count == 0)
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message, er);
			}
		}
		/// <summary>
		/// 返回所有记录
		/// </summary>
		public DataSet FindAll()
		{
			try
			{
				// T_OFFICE is a LEFT JOIN, so a user whose OFFICEID has no office row still
				// appears, with OFFICE null. T_OPERATOR and T_USERS are inner-joined, so settings
				// without a matching operator and user are left out.
				string sql = "SELECT TW.ATTRIBUTE AS ATTRIBUTE,TW.ATTRIBUTEVALUE AS ATTRIBUTEVALUE ,TW.CONTROLTYPE AS CONTROLTYPE,TW.OPERATORID AS OPERATORID ,TR.USERID AS USERID,TR.OPERATORNAME AS OPERATORNAME,TR.CODENO AS CODENO,TU.USERNAME AS USERNAME,TU.OFFICEID AS OFFICEID,TF.OFFICE AS OFFICE FROM T_USERS TU  LEFT JOIN T_OFFICE TF ON TU.OFFICEID=TF.OFFICEID, T_OPERATOR TR,T_WORKSETTING TW WHERE TW.OPERATORID=TR.OPERATORID AND TR.USERID=TU.USERID";
				DataSet outObject = new DataSet();
				//执行SQL：OUTPUT为返回的记录集对象				
				data.ExecuteDataset(sql,outObject,"T_WORKSETTING");
				return outObject;
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message,er);
			}
		}

        /// <summary>
        /// 修改一条记录
        /// </summary>
        /// <param name="entityData">实体对象</param>
        public int NewUpdateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss =new SqlStruct();
                // Changes the value and control type of one attribute of one operator. The
                // @-prefixed names must match those in ParamFields.
                ss.SqlString = "UPDATE T_WORKSETTING SET ATTRIBUTEVALUE=@ATTRIBUTEVALUE,CONTROLTYPE=@CONTROLTYPE WHERE OPERATORID=@OPERATORID AND ATTRIBUTE=@ATTRIBUTE";
                ss.ParamFields = new ParamField[] {
                                                      new ParamField("@ATTRIBUTEVALUE",  "ATTRIBUTEVALUE"),
                                                      new ParamField("@CONTROLTYPE",  "CONTROLTYPE"),
                                                      new ParamField("@OPERATORID",  "OPERATORID"),
                                                      new ParamField("@ATTRIBUTE",  "ATTRIBUTE")};

               
                int result=0;
                // Every row of the table named T_WORKSETTING is sent whatever its RowState, and
                // RowState is not changed.
                foreach (DataRow dr in entityData.Tables["T_WORKSETTING"].Rows)
                {
                    result= data.ExecuteNonQuery(dr, ss);
                }
                // result is overwritten on each pass, so only the last row's count is returned.
                // Rows affecting 1, 1 and 0 records return 0, and an empty table returns 0.
                return result;
            }
            catch (Exception er)
            {
                throw new LogonException(er.Message, er);
            }
            
        }

        /// <summary>
        /// 新增一条记录
        /// </summary>
        /// <param name="entityData">实体对象</param>
        public void NewInsertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                ss.SqlString = "INSERT INTO T_WORKSETTING (OPERATORID,ATTRIBUTE,ATTRIBUTEVALUE,CONTROLTYPE) values (:OPERATORID,:ATTRIBUTE,:ATTRIBUTEVALUE,:CONTROLTYPE)";
                ss.ParamFields = new ParamField[] {
                                                      new ParamField(":OPERATORID",  "OPERATORID"),
                                                      new ParamField(":ATTRIBUTE",  "ATTRIBUTE"),
                                                      new ParamField(":ATTRIBUTEVALUE",  "ATTRIBUTEVALUE"),
                                                      new ParamField(":CONTROLTYPE",  "CONTROLTYPE")};
                // Same statement and the same Added-row filter as insertEntity.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    if (dr.RowState == DataRowState.Added)
                    {
                        data.ExecuteNonQuery(dr, ss);
                    }
                }
            }
            catch (Exception er)
            {
                throw new LogonException(er.Message, er);
            }
        }

        /// <summary>
        /// 根据操作员编码删除工作设置
        /// </summary>
        /// <param name="operatorID">操作员编码</param>
        public int NewDeleteEntity(string operatorID)
        {
            try
            {
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":OPERATORID", operatorID);
                string sql = "DELETE FROM T_WORKSETTING WHERE OPERATORID=:OPERATORID";
                // Returns the number of settings rows deleted, which is 0 when the operator has
                // none.
                return Convert.ToInt32(data.ExecuteNonQuery(sql, parameters));
            }
            catch (Exception er)
            {
                throw new LogonException(er.Message, er);
            }
        }

        /// <summary>
        /// 根据操作员ID获取操作员工作设置信息
        /// </summary>
        /// <param name="operatorID">操作员ID</param>
        /// <returns></returns>
        public DataSet GetDataSetByOperatorID(string operatorID)
        {
            try
            {
                DataSet dataSet = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                string sql = @"SELECT TW.ATTRIBUTE AS ATTRIBUTE,TW.ATTRIBUTEVALUE AS ATTRIBUTEVALUE ,TW.CONTROLTYPE AS CONTROLTYPE,TW.OPERATORID AS OPERATORID ,TR.USERID AS USERID,TR.OPERATORNAME AS OPERATORNAME,TR.CODENO AS CODENO,TU.USERNAME AS USERNAME,TU.OFFICEID AS OFFICEID,TF.OFFICE AS OFFICE FROM T_USERS TU  LEFT JOIN T_OFFICE TF ON TU.OFFICEID=TF.OFFICEID, T_OPERATOR TR,T_WORKSETTING TW WHERE TW.OPERATORID=TR.OPERATORID AND TR.USERID=TU.USERID AND TR.OPERATORID=@OPERATORID";

                // Same columns and joins as FindAll, narrowed to one operator ID.
                parameters.Add("@OPERATORID", operatorID);

                data.ExecuteDataset(sql, parameters, dataSet);
                return dataSet;
            }
            catch (Exception er)
            {
                throw new LogonException(er.Message, er);
            }
        }

        /// <summary>
        /// 使用员工工号获取工作设置信息
        /// </summary>
        /// <param name="codeNO">员工工号</param>
        /// <returns></returns>
        public DataSet GetDataSetByOperatorCodeNo(string codeNO)
        {
            try
            {
                DataSet dataSet = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                string sql = @"SELECT TW.ATTRIBUTE AS ATTRIBUTE,TW.ATTRIBUTEVALUE AS ATTRIBUTEVALUE ,TW.CONTROLTYPE AS CONTROLTYPE,TW.OPERATORID AS OPERATORID ,TR.USERID AS USERID,TR.OPERATORNAME AS OPERATORNAME,TR.CODENO AS CODENO,TU.USERNAME AS USERNAME,TU.OFFICEID AS OFFICEID,TF.OFFICE AS OFFICE FROM T_USERS TU  LEFT JOIN T_OFFICE TF ON TU.OFFICEID=TF.OFFICEID, T_OPERATOR TR,T_WORKSETTING TW WHERE TW.OPERATORID=TR.OPERATORID AND TR.USERID=TU.USERID AND TR.CODENO=@CODENO";

                // Same as GetDataSetByOperatorID but matches the operator's CODENO. If several
                // operators share that code, the settings of all of them are returned.
                parameters.Add("@CODENO", codeNO);

                data.ExecuteDataset(sql, parameters, dataSet);
                return dataSet;
            }
            catch (Exception er)
            {
                throw new LogonException(er.Message, er);
            }
        }
    }
}
