/*
 * Reads and writes the T_TOXICITY_TYPE table, keyed by TOXICITYID, through a caller-supplied
 * IDataAccess. insertEntity, updateEntity and deleteEntity run one parameterized statement per row
 * of the DataSet's "T_TOXICITY_TYPE" table and throw whenever a statement affects no row.
 * insertEntity inserts only rows in the Added state, while updateEntity picks INSERT, DELETE or
 * UPDATE from each changed row's RowState. The read methods fill a ToxicityTypeData set by key, by
 * a prefix search on SPELLNO or TOXICITY, or with the full table. Each data method rewraps
 * failures as LogonException, keeping the original as the inner exception.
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
    public class ToxicityTypeDAO : IEntityDAO
    {
		/// <summary>
		/// Every data method calls through this field. With the parameterless constructor it stays
		/// null, so the first database call throws and is rewrapped as a LogonException.
		/// </summary>
		private IDataAccess data;

		public ToxicityTypeDAO()
		{
		}
		
		public ToxicityTypeDAO(IDataAccess data)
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
                struc.SqlString = "INSERT INTO T_TOXICITY_TYPE (TOXICITYID,CODENO,SPELLNO,CUSTOMNO,STROKENO,TOXICITY) values (:TOXICITYID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:TOXICITY)";
                struc.ParamFields = new ParamField[] { 
					new ParamField(":TOXICITYID","TOXICITYID"),
                    new ParamField(":CODENO","CODENO"),
      				new ParamField(":SPELLNO","SPELLNO"),
      				new ParamField(":CUSTOMNO","CUSTOMNO"),
                    new ParamField(":STROKENO","STROKENO"),
					new ParamField(":TOXICITY","TOXICITY")
                };
                foreach (DataRow row in entityData.Tables["T_TOXICITY_TYPE"].Rows)
				{
					// Only Added rows are inserted, so unchanged rows loaded from the database are
					// skipped: a table of five rows, two of them newly added, produces two
					// inserts. Rows in other states, including Modified, are ignored here.
					if (row.RowState == DataRowState.Added)
					{
						int iResult = data.ExecuteNonQuery(row, struc);
						if (iResult == 0)
						{
							// This exception is caught by the method's own catch and wrapped
							// again. Callers see a LogonException whose inner exception is a
							// LogonException with the same message.
							throw new LogonException("记录没有新增成功！");
						}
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
                // GetChanges returns null when the set holds no pending changes, in which case
                // there is nothing to save.
                DataSet changes = entityData.GetChanges();
                if (changes == null)
                {
                    return;
                }
                foreach (DataRow row in changes.Tables["T_TOXICITY_TYPE"].Rows)
				{
					switch(row.RowState)
					{
						case DataRowState.Added:
                            struc.SqlString = "INSERT INTO T_TOXICITY_TYPE (TOXICITYID,CODENO,SPELLNO,CUSTOMNO,STROKENO,TOXICITY) values (:TOXICITYID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:TOXICITY)";
                            struc.ParamFields = new ParamField[] { 
								new ParamField(":TOXICITYID","TOXICITYID"),
      							new ParamField(":CODENO","CODENO"),
      							new ParamField(":SPELLNO","SPELLNO"),
      							new ParamField(":CUSTOMNO","CUSTOMNO"),
    							new ParamField(":STROKENO","STROKENO"),
      							new ParamField(":TOXICITY","TOXICITY")
								};
                            int iAdded = data.ExecuteNonQuery(row, struc);
                            if (iAdded == 0)
							{
								throw new LogonException("记录没有新增成功！");
							}
							break;
						case DataRowState.Deleted:
                            struc.SqlString = "DELETE FROM T_TOXICITY_TYPE WHERE TOXICITYID=:TOXICITYID";
                            struc.ParamFields = new ParamField[] { 
								new ParamField(":TOXICITYID","TOXICITYID")
								};
							// RejectChanges turns the copied Deleted row back to Unchanged so its
							// original TOXICITYID can be read for binding. A Deleted row's values
							// would otherwise throw DeletedRowInaccessibleException.
							row.RejectChanges();
							int iDeleted = data.ExecuteNonQuery(row, struc);
							if(iDeleted == 0)
							{
								throw new LogonException("记录没有删除成功！");
							}
							break;
						case DataRowState.Modified:
                            // TOXICITYID appears only in the WHERE clause, so the key is never
                            // changed. A row whose ID is not stored gives a count of zero and
                            // throws.
                            struc.SqlString = "UPDATE T_TOXICITY_TYPE SET CODENO=:CODENO,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO,TOXICITY=:TOXICITY WHERE TOXICITYID=:TOXICITYID";
                            struc.ParamFields = new ParamField[] { 
								new ParamField(":CODENO","CODENO"),
      							new ParamField(":SPELLNO","SPELLNO"),
      							new ParamField(":CUSTOMNO","CUSTOMNO"),
      							new ParamField(":STROKENO","STROKENO"),
      							new ParamField(":TOXICITY","TOXICITY"),
								new ParamField(":TOXICITYID","TOXICITYID")
                                };
							int iModified = data.ExecuteNonQuery(row, struc);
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
                struc.SqlString = "DELETE FROM T_TOXICITY_TYPE WHERE TOXICITYID=:TOXICITYID";
                struc.ParamFields = new ParamField[] { 
                    new ParamField(":TOXICITYID","TOXICITYID")
                    };
                // Deletes by TOXICITYID for every row regardless of RowState. The first ID with no
                // stored row ends the loop after the earlier deletes have run.
                foreach (DataRow row in entityData.Tables["T_TOXICITY_TYPE"].Rows)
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
                ToxicityTypeData ds = new ToxicityTypeData();
                strSQL = "SELECT T_TOXICITY_TYPE.TOXICITYID,T_TOXICITY_TYPE.CODENO,T_TOXICITY_TYPE.SPELLNO,T_TOXICITY_TYPE.CUSTOMNO,T_TOXICITY_TYPE.STROKENO,T_TOXICITY_TYPE.TOXICITY from T_TOXICITY_TYPE WHERE TOXICITYID=:TOXICITYID";
				oCParam = new QueryParameterCollection(1);
				oCParam.Add(":TOXICITYID",strKeyValue);
                data.ExecuteDataset(strSQL, oCParam, ds, "T_TOXICITY_TYPE");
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
                ToxicityTypeData ds = new ToxicityTypeData();
                strSQL = "SELECT T_TOXICITY_TYPE.TOXICITYID,T_TOXICITY_TYPE.CODENO,T_TOXICITY_TYPE.SPELLNO,T_TOXICITY_TYPE.CUSTOMNO,T_TOXICITY_TYPE.STROKENO,T_TOXICITY_TYPE.TOXICITY from T_TOXICITY_TYPE WHERE TOXICITYID=:TOXICITYID";
                oCParam = new QueryParameterCollection(1);
                // Only the first list element is used as TOXICITYID. An empty list throws
                // ArgumentOutOfRangeException, which is rewrapped below, and further elements are
                // ignored.
                oCParam.Add(":TOXICITYID", KeyValue[0]);
                data.ExecuteDataset(strSQL, oCParam, ds, "T_TOXICITY_TYPE");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        //根据关键字拼音或名称查询毒性类型信息；
        public DataSet FindByCustom(string condition)
        {
            try
            {
                // Matches rows whose SPELLNO or TOXICITY begins with the condition in
                // all-lowercase or all-uppercase form. For "ab" the patterns are "ab%" and "AB%",
                // so under case-sensitive LIKE "abc" and "ABD" match but "Abc" matches neither.
                // This query uses @ placeholders where the other methods use colons.
                string strSQL = "SELECT * FROM T_TOXICITY_TYPE WHERE SPELLNO like @CONDITIONLower or SPELLNO like @CONDITIONUpper or TOXICITY like @CONDITIONLower or TOXICITY like @CONDITIONUpper";
                ToxicityTypeData ds = new ToxicityTypeData();
                QueryParameterCollection parameter = new QueryParameterCollection();
                // A % or _ inside the condition is passed through and acts as a LIKE wildcard. A
                // null condition throws on ToLower and is rewrapped.
                parameter.Add("@CONDITIONLower", condition.ToLower() + "%");
                parameter.Add("@CONDITIONUpper", condition.ToUpper() + "%");
                data.ExecuteDataset(strSQL, parameter, ds, "T_TOXICITY_TYPE");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindAll()
        {
            try
            {
                // Loads every row ordered by SPELLNO, one of the columns FindByCustom searches.
                string strSQL = "SELECT * FROM T_TOXICITY_TYPE ORDER BY SPELLNO";
                ToxicityTypeData ds = new ToxicityTypeData();
                data.ExecuteDataset(strSQL, ds, "T_TOXICITY_TYPE");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
    }
}
