/*
 * Reads and writes the T_METHODS table, keyed by MID, through a caller-supplied IDataAccess, with
 * colon placeholders that each ParamField maps to a DataRow column. insertEntity, updateEntity and
 * deleteEntity run one statement per row of the DataSet's "T_METHODS" table. updateEntity chooses
 * the statement from each changed row's RowState, and DeleteAMethod deletes a single MID directly.
 * Each write checks the affected row count and throws when it is zero, so the first statement that
 * touches no row stops the batch. The query methods fill a MethodsData set, and each data method
 * rewraps failures as LogonException.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OracleClient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    public class MethodsDAO : IEntityDAO
    {
		/// <summary>
		/// Every data method calls through this field. With the parameterless constructor it stays
		/// null, so the first database call throws and is rewrapped as a LogonException.
		/// </summary>
		private IDataAccess data;

		public MethodsDAO()
		{
		}
		
		public MethodsDAO(IDataAccess data)
		{
			this.data = data;
		}

        /// <summary>
		/// 数据提交insert动作
		/// </summary>
		/// <param name="entityData">需要提交的数据集合</param>
		/// <exception cref="LogonException">提交失败</exception>
		public void insertEntity(DataSet entityData)
		{
			try
			{
			 	SqlStruct struc = new SqlStruct();			 	
                struc.SqlString = "INSERT INTO T_METHODS (MID,MNAME,COMMENTARY,DETAIL,VALUETYPE,METHODTYPE) values (:MID,:MNAME,:COMMENTARY,:DETAIL,:VALUETYPE,:METHODTYPE)";
                struc.ParamFields = new ParamField[] { 
					new ParamField(":MID","MID"),
                    new ParamField(":MNAME","MNAME"),
      				new ParamField(":COMMENTARY","COMMENTARY"),
      				new ParamField(":DETAIL","DETAIL"),
                    new ParamField(":VALUETYPE","VALUETYPE"),
					new ParamField(":METHODTYPE","METHODTYPE")
                };
                // Every row is inserted regardless of RowState. Rows written before a failing one
                // are not undone here.
                foreach (DataRow row in entityData.Tables["T_METHODS"].Rows)
				{
					int iResult = data.ExecuteNonQuery(row, struc);
					if (iResult == 0)
					{
						// This LogonException is caught by the method's own catch and wrapped
						// again. Callers therefore receive a LogonException whose inner exception
						// is a LogonException with the same message.
						throw new LogonException("记录没有新增成功！");
					}
				}
			}
			catch(Exception e){
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 数据提交save动作
		/// </summary>
		/// <param name="entityData">需要提交的数据集合</param>
		/// <exception cref="LogonException">提交失败</exception>
		public void updateEntity(DataSet entityData)
		{
			try{
			 	SqlStruct struc = new SqlStruct();			 	
                // GetChanges returns null when nothing changed, so an untouched DataSet is
                // left as it is.
                DataSet changes = entityData.GetChanges();
                if (changes == null)
                {
                    return;
                }
                foreach (DataRow row in changes.Tables["T_METHODS"].Rows)
				{
					switch(row.RowState)
					{
						case DataRowState.Added:
                            struc.SqlString = "INSERT INTO T_METHODS (MID,MNAME,COMMENTARY,DETAIL,VALUETYPE,METHODTYPE) values (:MID,:MNAME,:COMMENTARY,:DETAIL,:VALUETYPE,:METHODTYPE)";
                            struc.ParamFields = new ParamField[] { 
								new ParamField(":MID","MID"),
      							new ParamField(":MNAME","MNAME"),
      							new ParamField(":COMMENTARY","COMMENTARY"),
      							new ParamField(":DETAIL","DETAIL"),
    							new ParamField(":VALUETYPE","VALUETYPE"),
      							new ParamField(":METHODTYPE","METHODTYPE")
								};
                            int iAdded = data.ExecuteNonQuery(row, struc);
                            if (iAdded == 0)
							{
								throw new LogonException("记录没有新增成功！");
							}
							break;
						case DataRowState.Deleted:
                            struc.SqlString = "DELETE FROM T_METHODS WHERE MID=:MID";
                            struc.ParamFields = new ParamField[] { 
								new ParamField(":MID","MID")
								};
							// RejectChanges on the copied row makes the Deleted row Unchanged
							// again so its original MID can be read for the WHERE clause. Reading
							// MID while the row is Deleted would throw
							// DeletedRowInaccessibleException. The caller's own row stays deleted.
							row.RejectChanges();
							int iDeleted = data.ExecuteNonQuery(row, struc);
							if(iDeleted == 0)
							{
								throw new LogonException("记录没有删除成功！");
							}
							break;
						case DataRowState.Modified:
                            // MID appears only in the WHERE clause, so this statement never
                            // changes a method's key. Every other column is overwritten with the
                            // row's values.
                            struc.SqlString = "UPDATE T_METHODS SET MNAME=:MNAME,COMMENTARY=:COMMENTARY,DETAIL=:DETAIL,VALUETYPE=:VALUETYPE,METHODTYPE=:METHODTYPE WHERE MID=:MID";
                            struc.ParamFields = new ParamField[] { 
								new ParamField(":MNAME","MNAME"),
      							new ParamField(":COMMENTARY","COMMENTARY"),
      							new ParamField(":DETAIL","DETAIL"),
      							new ParamField(":VALUETYPE","VALUETYPE"),
      							new ParamField(":METHODTYPE","METHODTYPE"),
								new ParamField(":MID","MID")
                                };
							int iModified = data.ExecuteNonQuery(row, struc);
							// A zero count means no stored row carries this MID, and that is
							// reported as a failed update rather than ignored.
							if(iModified == 0)
							{
								throw new LogonException("记录没有更新成功！");
							}
							break;
					}
				}
			}			
			catch(Exception e){
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 数据提交delete动作
		/// </summary>
		/// <param name="entityData">需要提交的数据集合</param>
		/// <exception cref="LogonException">提交失败</exception>
		public void deleteEntity(DataSet entityData)
		{
			try{
                SqlStruct struc = new SqlStruct();
                struc.SqlString = "DELETE FROM T_METHODS WHERE MID=:MID";
                struc.ParamFields = new ParamField[] { 
                    new ParamField(":MID","MID")
                    };
                // Deletes by MID for every row in the table, whatever its RowState. The first MID
                // with no stored row ends the loop with an exception, after the earlier deletes
                // have already run.
                foreach (DataRow row in entityData.Tables["T_METHODS"].Rows)
				{
                    int iDeleted = data.ExecuteNonQuery(row, struc);
					if(iDeleted == 0)
					{
						throw new LogonException("记录没有删除成功！");
					}
				}
			}
			catch(Exception e){
				throw new LogonException(e.Message,e);
			}
		}

        /// <summary>
        /// 删除方法
        /// </summary>
        /// <param name="mid">方法ID</param>
        public void DeleteAMethod(string mid)
        {
            try
            {
                SqlStruct struc=new SqlStruct();
                string strSQL = "";
                strSQL = "DELETE FROM T_METHODS WHERE MID = :MID";
                QueryParameterCollection oCParam = new QueryParameterCollection(1);
                oCParam.Add(":MID", mid);
                // Runs exactly one statement. An MID with no stored row gives a count of zero and
                // is reported as a failure.
                int iDeleted = data.ExecuteNonQuery(strSQL, oCParam);
                if (iDeleted == 0)
                {
                    throw new LogonException("记录没有删除成功！");
                }
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
		/// <summary>
		/// 根据主键查询，返回查询数据集
		/// </summary>
		/// <param name="strKeyValue">需要查询的关键值</param>
		/// <exception cref="LogonException">查询失败</exception>
        public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct struc = new SqlStruct();			 	
				string strSQL = "";
                QueryParameterCollection oCParam;
                MethodsData ds = new MethodsData();
                strSQL = "SELECT T_METHODS.MID,T_METHODS.MNAME,T_METHODS.COMMENTARY,T_METHODS.DETAIL,T_METHODS.VALUETYPE,T_METHODS.METHODTYPE from T_METHODS WHERE MID=:MID";
				oCParam = new QueryParameterCollection(1);
				oCParam.Add(":MID",strKeyValue);
                data.ExecuteDataset(strSQL, oCParam, ds, "T_METHODS");
				return ds;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 根据主键查询，返回查询数据集
		/// </summary>
		/// <param name="KeyValue">需要查询的关键值数组</param>
		/// <exception cref="LogonException">查询失败</exception>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{

            try
            {
                SqlStruct struc = new SqlStruct();
                string strSQL = "";
                QueryParameterCollection oCParam;
                MethodsData ds = new MethodsData();
                strSQL = "SELECT T_METHODS.MID,T_METHODS.MNAME,T_METHODS.COMMENTARY,T_METHODS.DETAIL,T_METHODS.VALUETYPE,T_METHODS.METHODTYPE from T_METHODS WHERE MID=:MID";
                oCParam = new QueryParameterCollection(1);
                // Only the first list element is used as MID. An empty list throws
                // ArgumentOutOfRangeException, which is rewrapped below, and further elements are
                // ignored.
                oCParam.Add(":MID", KeyValue[0]);
                data.ExecuteDataset(strSQL, oCParam, ds, "T_METHODS");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 获得所有的方法
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllMethods()
        {
            try
            {
                MethodsData ds = new MethodsData();
                // Loads the whole table ordered by MID, with the same columns as the key lookups.
                string strSQL = "SELECT T_METHODS.MID,T_METHODS.MNAME,T_METHODS.COMMENTARY,T_METHODS.DETAIL,T_METHODS.VALUETYPE,T_METHODS.METHODTYPE FROM T_METHODS ORDER BY MID";
                data.ExecuteDataset(strSQL, ds, "T_METHODS");
                return ds;
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
        }
    }
}
