/*
 * Reads and writes rows of the T_MATCH_GLASS_TYPE table through the IDataAccess passed to the
 * constructor, which every method uses. The lookups match on MATCHGLASSTYPEID or load the whole
 * table into a MatchGlassTypeData. Insert, update and delete take a DataSet and run one
 * parameterized statement for each row of its T_MATCH_GLASS_TYPE table. Each parameter is paired
 * with the row column of the same name. Any exception is rethrown as a LogonException that keeps
 * the original message and holds the original exception as its inner exception.
 */
using System;
using System.Collections;
using EntityData.His.Common;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// 配比玻璃类型数据库访问类
    /// </summary>
    public class MatchGlassTypeDAO : IEntityDAO
    {
        /// <summary>
        /// The constructor sets this field; every method of this instance runs on it.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// The argument is stored without a null check; a null here shows up later as a wrapped
        /// exception on the first query.
        /// </summary>
        public MatchGlassTypeDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// 根据主键查找
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                string strSql = "";
                QueryParameterCollection qrmParm;
                DataSet pDataSet = new DataSet();
                // The query filters on the key alone, so no match gives an empty result rather
                // than null, because the DataSet created above is always returned.
                strSql = "SELECT MATCHGLASSTYPEID,MATCHGLASSTYPENAME,CODENO,SPELLNO,CUSTOMNO,STROKENO FROM T_MATCH_GLASS_TYPE WHERE MATCHGLASSTYPEID=@MATCHGLASSTYPEID";
                qrmParm = new QueryParameterCollection(1);
                qrmParm.Add("@MATCHGLASSTYPEID", strKeyValue);
                data.ExecuteDataset(strSql, qrmParm, pDataSet, "T_MATCH_GLASS_TYPE");
                return pDataSet;
            }
            catch (Exception error)
            {
                // Any failure, whether a bad key or a query error, leaves as a LogonException
                // whose inner exception is the one caught.
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 采用主键集合，查找一条记录
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList strKeyValue)
        {
            try
            {
                string strSql = "";
                QueryParameterCollection qrmParm;
                DataSet pDataSet = new DataSet();
                strSql = "SELECT MATCHGLASSTYPEID,MATCHGLASSTYPENAME,CODENO,SPELLNO,CUSTOMNO,STROKENO FROM T_MATCH_GLASS_TYPE WHERE MATCHGLASSTYPEID=@MATCHGLASSTYPEID";
                qrmParm = new QueryParameterCollection(1);
                // Only the first element is used as the key and any others are ignored. An empty
                // list fails with an index error, which the catch below rewraps.
                qrmParm.Add("@MATCHGLASSTYPEID", strKeyValue[0]);
                data.ExecuteDataset(strSql, qrmParm, pDataSet, "T_MATCH_GLASS_TYPE");
                return pDataSet;
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 删除配比玻璃类型记录
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct _SqlStruct = new SqlStruct();
                // Each ParamField pairs a SQL parameter name with a column name, so every row
                // passed in needs a MATCHGLASSTYPEID column.
                _SqlStruct.SqlString = "DELETE FROM T_MATCH_GLASS_TYPE  WHERE MATCHGLASSTYPEID=@MATCHGLASSTYPEID";
                _SqlStruct.ParamFields = new ParamField[]
                { 
							  new ParamField("@MATCHGLASSTYPEID","MATCHGLASSTYPEID")
                };
                // Every row of the named table is run whatever its RowState, and the affected
                // count is not read, so a key that matches nothing raises no error. If the DataSet
                // has no T_MATCH_GLASS_TYPE table, Tables[...] returns null and the loop fails;
                // the catch rewraps that failure.
                foreach (DataRow dataRow in entityData.Tables["T_MATCH_GLASS_TYPE"].Rows)
                {
                    data.ExecuteNonQuery(dataRow, _SqlStruct);
                }
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 插入一行记录，传入的DataSet中只能有一行记录
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct _SqlStruct = new SqlStruct();
                // All six columns are written, including the key, so the caller must fill
                // MATCHGLASSTYPEID. The loop runs one INSERT per row, so a table holding two rows
                // inserts two records.
                _SqlStruct.SqlString = "INSERT INTO T_MATCH_GLASS_TYPE(MATCHGLASSTYPEID, MATCHGLASSTYPENAME, CODENO, SPELLNO, CUSTOMNO, STROKENO ) VALUES ( @MATCHGLASSTYPEID, @MATCHGLASSTYPENAME, @CODENO, @SPELLNO, @CUSTOMNO, @STROKENO)";
                _SqlStruct.ParamFields = new ParamField[]  { 
						new ParamField("@MATCHGLASSTYPEID","MATCHGLASSTYPEID"),
						new ParamField("@MATCHGLASSTYPENAME","MATCHGLASSTYPENAME"),
						new ParamField("@CODENO","CODENO"),
    					new ParamField("@SPELLNO","SPELLNO"),
						new ParamField("@CUSTOMNO","CUSTOMNO"),
						new ParamField("@STROKENO","STROKENO")
					 };
                foreach (DataRow dataRow in entityData.Tables["T_MATCH_GLASS_TYPE"].Rows)
                {
                    data.ExecuteNonQuery(dataRow, _SqlStruct);
                }
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 修改配比玻璃类型记录
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct _SqlStruct = new SqlStruct();
                // The key appears only in the WHERE clause. The row's MATCHGLASSTYPEID picks the
                // record whose other five columns are overwritten, and the key itself is never
                // changed.
                _SqlStruct.SqlString = "UPDATE T_MATCH_GLASS_TYPE SET MATCHGLASSTYPENAME=@MATCHGLASSTYPENAME,CODENO=@CODENO,SPELLNO=@SPELLNO,CUSTOMNO=@CUSTOMNO,STROKENO=@STROKENO WHERE  MATCHGLASSTYPEID=@MATCHGLASSTYPEID";
                _SqlStruct.ParamFields = new ParamField[] {
											new ParamField("@MATCHGLASSTYPENAME","MATCHGLASSTYPENAME"),
											new ParamField("@CODENO","CODENO"),
											new ParamField("@SPELLNO","SPELLNO"),
                                             new ParamField("@CUSTOMNO","CUSTOMNO"),
                                             new ParamField("@STROKENO","STROKENO"),
											 new ParamField("@MATCHGLASSTYPEID","MATCHGLASSTYPEID")
											};
                _SqlStruct.ParamFields = new ParamField[] {
											new ParamField("@MATCHGLASSTYPENAME","MATCHGLASSTYPENAME"),
											new ParamField("@CODENO","CODENO"),
											new ParamField("@SPELLNO","SPELLNO"),
                                             new ParamField("@CUSTOMNO","CUSTOMNO"),
                                             new ParamField("@STROKENO","STROKENO"),
											 new ParamField("@MATCHGLASSTYPEID","MATCHGLASSTYPEID")
											};
                // One UPDATE runs per row without checking RowState, so unchanged rows are written
                // back as well.
                foreach (DataRow dataRow in entityData.Tables["T_MATCH_GLASS_TYPE"].Rows)
                {
                    data.ExecuteNonQuery(dataRow, _SqlStruct);
                }
            }
            catch (System.Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }


        /// <summary>
        ///  查询配比玻璃类型
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            // The typed DataSet is created before the try so that the catch block can still reach
            // it after a failed fill.
            MatchGlassTypeData _MatchGlassTypeData = new MatchGlassTypeData();
            try
            {
                SqlStruct _SqlStruct = new SqlStruct();
                string strSql = "";
                // There is no WHERE clause, so every row and column of the table is loaded into
                // the MatchGlassTypeData table named T_MATCH_GLASS_TYPE.
                strSql = "SELECT T_MATCH_GLASS_TYPE.* FROM T_MATCH_GLASS_TYPE";
                data.ExecuteDataset(strSql, _MatchGlassTypeData, "T_MATCH_GLASS_TYPE");
                return _MatchGlassTypeData;
            }
            catch (System.Exception error)
            {
                DataRow[] Rows = _MatchGlassTypeData.Tables[0].GetErrors();
                throw new LogonException(error.Message, error);
            }
        }

    }
}
