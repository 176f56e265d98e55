/*
 * Maps the DataSet table "T_CITY" to the T_CITY table of cities and counties, keyed by CITYID,
 * through an injected IDataAccess, and implements IEntityDAO. insertEntity, deleteEntity and
 * updateEntity send one parameterised statement per DataRow; updateEntity picks INSERT, DELETE or
 * UPDATE from each row's RowState and then accepts all changes. The read methods fill a new
 * CityData under the name "T_CITY": by key, by prefix search over five text columns, by a
 * caller-supplied SQL condition, by a fixed FLAG value, or all rows. Every exception, including
 * the zero-rows-affected checks, is rethrown as a LogonException that carries the original message
 * and inner exception.
 */
using System;
using System.Collections;
using System.Data;
using EntityData.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// EntityDAO 市县 CityDAO
    /// </summary>
    public class CityDAO : IEntityDAO
    {
        /// <summary>
        /// Only the IDataAccess constructor assigns this; after the parameterless constructor every
        /// method fails and reports the NullReferenceException wrapped in a LogonException.
        /// </summary>
        private IDataAccess data;

        #region CityDAO类的构造函数
        /// <summary>
        /// CityDAO类的构造函数
        /// </summary>
        public CityDAO()
        {
        }
        /// <summary>
        /// CityDAO类的构造函数
        /// </summary>
        public CityDAO(IDataAccess data)
        {
            this.data = data;
        }
        #endregion

        #region 新增一个实体
        /// <summary>
        /// 新增一个实体
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct SqlStruct = new SqlStruct();

                // Writes all nine columns, so the caller supplies CITYID and PARENTID; each
                // placeholder is bound from the DataRow column named in its ParamField.
                SqlStruct.SqlString = "INSERT INTO T_CITY (CITYID,CODENO,SPEELNO,CUSTOMNO,STROKENO,CITY,MARK,FLAG,PARENTID) VALUES (:CITYID,:CODENO,:SPEELNO,:CUSTOMNO,:STROKENO,:CITY,:MARK,:FLAG,:PARENTID)";

                SqlStruct.ParamFields = new ParamField[] 
								{
								new ParamField(":CITYID","CITYID"),
                                     new ParamField(":CODENO","CODENO"),
                                     new ParamField(":SPEELNO","SPEELNO"),
                                     new ParamField(":CUSTOMNO","CUSTOMNO"),
                                     new ParamField(":STROKENO","STROKENO"),
                                     new ParamField(":CITY","CITY"),
                                     new ParamField(":MARK","MARK"),
                                     new ParamField(":FLAG","FLAG"),
                                     new ParamField(":PARENTID","PARENTID")};

                int iRet = 0;

                // A missing "T_CITY" table makes the indexer return null and the loop throw; the
                // first statement that affects zero rows stops the loop, leaving later rows
                // unsent.
                foreach (DataRow dr in entityData.Tables["T_CITY"].Rows)
                {
                    iRet = data.ExecuteNonQuery(dr, SqlStruct);

                    if (iRet == 0)
                    {
                        throw new LogonException("市县没有新增成功！");
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 更改一个实体
        /// <summary>
        /// 更改一个实体
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // Nothing changed anywhere in the DataSet means no statements and no
                // AcceptChanges.
                if (entityData.GetChanges() == null) return;

                SqlStruct SqlStruct = new SqlStruct();
                foreach (DataRow dr in entityData.Tables["T_CITY"].Rows)
                {
                    int iRet = 0;
                    // Unchanged rows fall through without a statement; each case rebuilds both the
                    // SQL and the placeholder list on the shared SqlStruct before executing.
                    switch (dr.RowState)
                    {
                        case DataRowState.Added://新增的记录
                            SqlStruct.SqlString = "INSERT INTO T_CITY (CITYID,CODENO,SPEELNO,CUSTOMNO,STROKENO,CITY,MARK,FLAG,PARENTID) VALUES (:CITYID,:CODENO,:SPEELNO,:CUSTOMNO,:STROKENO,:CITY,:MARK,:FLAG,:PARENTID)";

                            SqlStruct.ParamFields = new ParamField[] 
								{
								new ParamField(":CITYID","CITYID"),
                                     new ParamField(":CODENO","CODENO"),
                                     new ParamField(":SPEELNO","SPEELNO"),
                                     new ParamField(":CUSTOMNO","CUSTOMNO"),
                                     new ParamField(":STROKENO","STROKENO"),
                                     new ParamField(":CITY","CITY"),
                                     new ParamField(":MARK","MARK"),
                                     new ParamField(":FLAG","FLAG"),
                                     new ParamField(":PARENTID","PARENTID")};

                            iRet = data.ExecuteNonQuery(dr, SqlStruct);

                            if (iRet == 0)
                            {
                                throw new LogonException("市县没有新增成功！");
                            }
                            break;
                        case DataRowState.Deleted://删除的记录

                            SqlStruct.SqlString = "DELETE FROM T_CITY WHERE CITYID=:CITYID";
                            SqlStruct.ParamFields = new ParamField[]{
							new ParamField(":CITYID","CITYID")};

                            // Deleted rows expose no current values, so rejecting their changes
                            // first restores them to a readable state, letting CITYID bind for the
                            // DELETE.
                            dr.RejectChanges();

                            iRet = data.ExecuteNonQuery(dr, SqlStruct);

                            if (iRet == 0)
                            {
                                throw new LogonException("市县没有删除成功！");
                            }
                            break;
                        case DataRowState.Modified:
                            // Overwrites all eight non-key columns with the row's current values,
                            // matching the row through CITYID.
                            SqlStruct.SqlString = "UPDATE T_CITY SET CODENO=:CODENO,SPEELNO=:SPEELNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO,CITY=:CITY,MARK=:MARK,FLAG=:FLAG,PARENTID=:PARENTID WHERE CITYID=:CITYID";

                            SqlStruct.ParamFields = new ParamField[] 
								{
                                     new ParamField(":CITYID","CITYID"),
                                     new ParamField(":CODENO","CODENO"),
                                     new ParamField(":SPEELNO","SPEELNO"),
                                     new ParamField(":CUSTOMNO","CUSTOMNO"),
                                     new ParamField(":STROKENO","STROKENO"),
                                     new ParamField(":CITY","CITY"),
                                     new ParamField(":MARK","MARK"),
                                     new ParamField(":FLAG","FLAG"),
								                     new ParamField(":PARENTID","PARENTID")};



                            iRet = data.ExecuteNonQuery(dr, SqlStruct);

                            if (iRet == 0)
                            {
                                throw new LogonException("市县没有更新成功！");
                            }
                            break;
                    }
                }

                // Reached only when every changed row succeeded; it marks all rows Unchanged so a
                // repeated call sends nothing.
                entityData.AcceptChanges();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 删除一个实体
        /// <summary>
        /// 删除一个实体
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct SqlStruct = new SqlStruct();

                SqlStruct.SqlString = "DELETE FROM T_CITY WHERE CITYID=:CITYID";
                SqlStruct.ParamFields = new ParamField[]{
							new ParamField(":CITYID","CITYID")};

                int iRet = 0;

                // Deletes by CITYID for every row in the table whatever its RowState, so the
                // caller passes only the rows to be removed.
                foreach (DataRow dr in entityData.Tables["T_CITY"].Rows)
                {
                    iRet = data.ExecuteNonQuery(dr, SqlStruct);

                    if (iRet == 0)
                    {
                        throw new LogonException("市县没有删除成功！");
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 按主键检索满足条件的数据

        //按主键检索满足条件的数据
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct SqlStruct = new SqlStruct();
                string strSql = "";

                // Lists the nine columns explicitly, in the order used by the write methods.
                strSql = "SELECT T_CITY.CITYID,T_CITY.CODENO,T_CITY.SPEELNO,T_CITY.CUSTOMNO,T_CITY.STROKENO,T_CITY.CITY,T_CITY.MARK,T_CITY.FLAG,T_CITY.PARENTID FROM T_CITY WHERE CITYID=:CITYID";
                QueryParameterCollection DataParas = new QueryParameterCollection(1);
                DataParas.Add(":CITYID", strKeyValue);
                CityData DsReslut = new CityData();
                data.ExecuteDataset(strSql, DataParas, DsReslut, "T_CITY");

                return DsReslut;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        //按主键检索满足条件的数据
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct SqlStruct = new SqlStruct();
                string strSql = "";

                strSql = "SELECT T_CITY.CITYID,T_CITY.CODENO,T_CITY.SPEELNO,T_CITY.CUSTOMNO,T_CITY.STROKENO,T_CITY.CITY,T_CITY.MARK,T_CITY.FLAG,T_CITY.PARENTID FROM T_CITY WHERE CITYID=:CITYID";
                QueryParameterCollection DataParas = new QueryParameterCollection(1);
                // Only the first element is used as CITYID; an empty list makes the indexer throw
                // ArgumentOutOfRangeException, which is rethrown as a LogonException.
                DataParas.Add(":CITYID", KeyValue[0]);
                CityData DsReslut = new CityData();
                data.ExecuteDataset(strSql, DataParas, DsReslut, "T_CITY");

                return DsReslut;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        #endregion

        #region 按POST索引检索满足条件的数据

        //按POST索引检索满足条件的数据
        public DataSet FindByCustom(object strValue)
        {
            try
            {

                // One parameter is reused for all five LIKE tests, so a row matches when any of
                // CODENO, SPEELNO, CUSTOMNO, STROKENO or CITY starts with the search text.
                string strSql = "SELECT * FROM T_CITY WHERE CODENO LIKE :STRVALUE OR SPEELNO LIKE :STRVALUE OR CUSTOMNO LIKE :STRVALUE OR STROKENO LIKE :STRVALUE OR CITY LIKE :STRVALUE";
                QueryParameterCollection DataParas = new QueryParameterCollection(1);
                // Appending "%" makes this a prefix match: "12" becomes "12%" and matches "120",
                // "1234" and "12" itself; a null argument concatenates to just "%", which matches
                // every non-null value.
                DataParas.Add(":STRVALUE", strValue + "%");
                CityData DsReslut = new CityData();
                data.ExecuteDataset(strSql, DataParas, DsReslut, "T_CITY");

                return DsReslut;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 检索满足条件的数据
        /// <summary>
        /// 检索满足条件的数据
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                // Returns every city row ordered by CITYID, with all columns of the table.
                string strSql = "SELECT * FROM T_CITY ORDER BY CITYID";

                CityData DsReslut = new CityData();
                data.ExecuteDataset(strSql, DsReslut, "T_CITY");

                return DsReslut;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion


        #region 按MARK条件检索数据
        ///<summary >按MARK条件检索数据</summary>
        ///<Param name="mark" > MARK检索串</Param>
        ///<return>返回数据集</return>
        public DataSet GetByMark(string mark)
        {
            try
            {
                CityData DsReslut = new CityData();

                // The mark text is inserted verbatim as a SQL condition after "1=1 AND": for mark
                // "FLAG='县级'" the statement becomes "SELECT * FROM T_CITY WHERE 1=1 AND FLAG='县级'
                // ORDER BY CITYID". An empty mark leaves nothing between AND and ORDER BY, which
                // is not a valid statement.
                string strSql = "SELECT * FROM T_CITY WHERE 1=1 AND " + mark + " ORDER BY CITYID ";
                data.ExecuteDataset(strSql, DsReslut, "T_CITY");

                return DsReslut;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region  按市县级检索数据
        /// <summary>
        /// 按市县级检索数据
        /// </summary>
        /// <returns></returns>
        public DataSet FindbyFlag()
        {
            try
            {
                // The filter value is fixed in the SQL text, so only rows whose FLAG equals
                // exactly '县级' are returned, ordered by CITYID; there is no parameter to choose
                // another level.
                string strSql = "SELECT * FROM T_CITY where  FLAG ='县级' ORDER BY CITYID";

                CityData DsReslut = new CityData();
                data.ExecuteDataset(strSql, DsReslut, "T_CITY");

                return DsReslut;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
    }
}
