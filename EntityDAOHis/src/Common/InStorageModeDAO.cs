/*
 * Reads and writes the T_INSTORAGE_MODE table for InStorageModeData DataSets through an injected
 * IDataAccess. ParamField pairs each ':' placeholder with a row column name. insertEntity and
 * deleteEntity apply one fixed statement to the table's rows, while updateEntity chooses an
 * insert, delete or update for each row from its RowState. The Find methods fill a new
 * InStorageModeData under the T_INSTORAGE_MODE table name and return it. Write methods treat a
 * zero affected-row count as failure, and every method rethrows errors as LogonException.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using EntityData.His;
using EntityData.His.Common;
using Sylatro.Data;
using Sylatro.Framework;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{


    /// <summary>
    /// 类名: InStorageModeDAO (入库方式DAO)
    /// 属性: 存取T_INSTORAGE_MODE（入库方式）实体数据
    /// 时间: 2009-11-9
    /// </summary>

    public class InStorageModeDAO : IEntityDAO
    {
        /// <summary>
        /// Null after the parameterless constructor; every method below uses it.
        /// </summary>
        private IDataAccess data = null;
        #region 构造函数
        public InStorageModeDAO()
        {
        }

        public InStorageModeDAO(IDataAccess data)
        {
            this.data = data;
        }
        #endregion
        #region 保存实体数据
        /// <summary>
        /// 新增实体数据
        /// </summary>
        /// <param name="entityData">包含数据的实体数据集DataSet</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "INSERT INTO T_INSTORAGE_MODE (INSTORAGEMODEID,CODENO,SPELLNO,CUSTOMNO,STROKENO,INSTORAGEMODE) VALUES (:INSTORAGEMODEID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:INSTORAGEMODE)";
                sqlStruct.ParamFields = new ParamField[]
				{
                    new ParamField(":INSTORAGEMODEID", "INSTORAGEMODEID"),
                    new ParamField(":CODENO", "CODENO"),
                    new ParamField(":SPELLNO", "SPELLNO"),
                    new ParamField(":CUSTOMNO", "CUSTOMNO"),
                    new ParamField(":STROKENO", "STROKENO"),
                    new ParamField(":INSTORAGEMODE", "INSTORAGEMODE")
				};

                int Result = 0;
                foreach (DataRow dr in entityData.Tables["T_INSTORAGE_MODE"].Rows)
                {
                    // Only rows in the Added state are inserted, so rows loaded from the database
                    // and left unchanged are skipped.
                    if (dr.RowState == DataRowState.Added)
                    {
                        Result = data.ExecuteNonQuery(dr, sqlStruct);
                        // Zero affected rows stops processing of the remaining rows; earlier
                        // inserts are not undone here.
                        if (Result == 0)
                        {
                            throw new LogonException("记录没有新增成功！");
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 更新实体数据
        /// <summary>
        /// 更新实体数据
        /// </summary>
        /// <param name="entityData">包含数据的实体数据集DataSet</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {   // 判断数据是否改变
                // GetChanges returns null when no table has pending changes, so nothing is
                // executed in that case.
                if (entityData.GetChanges() == null)
                {
                    return;
                }
                // One SqlStruct is reused, and each case sets both SqlString and ParamFields
                // before it executes, so a row never runs with another case's statement.
                SqlStruct sqlStruct = new SqlStruct();
                foreach (DataRow dr in entityData.Tables["T_INSTORAGE_MODE"].Rows)
                {
                    // Unchanged rows match no case and are skipped; rows are handled in table
                    // order.
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:  // 执行新增操作 
                            sqlStruct.SqlString = "INSERT INTO T_INSTORAGE_MODE (INSTORAGEMODEID,CODENO,SPELLNO,CUSTOMNO,STROKENO,INSTORAGEMODE) VALUES (:INSTORAGEMODEID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:INSTORAGEMODE)";
                            sqlStruct.ParamFields = new ParamField[]
                            {
                                new ParamField(":INSTORAGEMODEID", "INSTORAGEMODEID"),
                                new ParamField(":CODENO", "CODENO"),
                                new ParamField(":SPELLNO", "SPELLNO"),
                                new ParamField(":CUSTOMNO", "CUSTOMNO"),
                                new ParamField(":STROKENO", "STROKENO"),
                                new ParamField(":INSTORAGEMODE", "INSTORAGEMODE")
                            };
                            int Insert = data.ExecuteNonQuery(dr, sqlStruct);
                            if (Insert == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }
                            break;
                        case DataRowState.Deleted:  // 执行删除操作
                            sqlStruct.SqlString = "DELETE FROM T_INSTORAGE_MODE WHERE INSTORAGEMODEID=:INSTORAGEMODEID";
                            sqlStruct.ParamFields = new ParamField[]
                             {
                                 new ParamField(":INSTORAGEMODEID", "INSTORAGEMODEID")
                             };
                            // A Deleted row's current values cannot be read, so RejectChanges
                            // restores its original values, including INSTORAGEMODEID, before the
                            // key is bound. As a side effect, the row returns to Unchanged in the
                            // caller's DataSet.
                            dr.RejectChanges();
                            int delete = data.ExecuteNonQuery(dr, sqlStruct);
                            if (delete == 0)
                            {
                                throw new LogonException("记录没有删除成功！");
                            }
                            break;
                        case DataRowState.Modified: // 执行更新操作
                            sqlStruct.SqlString = "UPDATE T_INSTORAGE_MODE SET CODENO=:CODENO,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO,INSTORAGEMODE=:INSTORAGEMODE WHERE INSTORAGEMODEID=:INSTORAGEMODEID";
                            // The key appears only in the WHERE clause, so this statement never
                            // changes INSTORAGEMODEID.
                            sqlStruct.ParamFields = new ParamField[]
                            {
                                new ParamField(":CODENO", "CODENO"),
                                new ParamField(":SPELLNO", "SPELLNO"),
                                new ParamField(":CUSTOMNO", "CUSTOMNO"),
                                new ParamField(":STROKENO", "STROKENO"),
                                new ParamField(":INSTORAGEMODE", "INSTORAGEMODE"),
                                new ParamField(":INSTORAGEMODEID", "INSTORAGEMODEID")
                            };
                            int update = data.ExecuteNonQuery(dr, sqlStruct);
                            // Zero affected rows, as when no row has this key, throws and stops
                            // processing.
                            if (update == 0)
                            {
                                throw new LogonException("记录没有更新成功！");
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 删除实体数据
        /// <summary>
        /// 删除实体数据
        /// </summary>
        /// <param name="entityData">包含数据的实体数据集DataSet</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "DELETE FROM T_INSTORAGE_MODE WHERE INSTORAGEMODEID=:INSTORAGEMODEID";
                sqlStruct.ParamFields = new ParamField[]
				{
					new ParamField(":INSTORAGEMODEID", "INSTORAGEMODEID")
				};

                int Result = 0;
                // Every row is used regardless of RowState, and a key that matches nothing throws.
                foreach (DataRow dr in entityData.Tables["T_INSTORAGE_MODE"].Rows)
                {
                    Result = data.ExecuteNonQuery(dr, sqlStruct);
                    if (Result == 0)
                    {
                        throw new LogonException("记录没有删除成功！");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 获取实体
        /// <summary>
        /// 根据主键查找实体数据
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection parameters;
                InStorageModeData inStorageModeData = new InStorageModeData();

                // Selects at most the row with the given key; an unknown key gives no rows, and
                // the method still returns a DataSet rather than null.
                strSql = "SELECT T_INSTORAGE_MODE.INSTORAGEMODEID,T_INSTORAGE_MODE.CODENO,T_INSTORAGE_MODE.SPELLNO,T_INSTORAGE_MODE.CUSTOMNO,T_INSTORAGE_MODE.STROKENO,T_INSTORAGE_MODE.INSTORAGEMODE FROM T_INSTORAGE_MODE WHERE INSTORAGEMODEID=:INSTORAGEMODEID";
                parameters = new QueryParameterCollection(1);
                parameters.Add(":INSTORAGEMODEID", strKeyValue);
                // Results are loaded into the T_INSTORAGE_MODE table of the new InStorageModeData,
                // which is returned as the DataSet.
                data.ExecuteDataset(strSql, parameters, (DataSet)inStorageModeData, "T_INSTORAGE_MODE");
                return inStorageModeData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 查询操作
        /// <summary>
        /// 根据名称模糊输入信息库记录
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataSet FindByCustom(string condition)
        {
            try
            {
                string strSql = "";
                InStorageModeData inStorageModeData = new InStorageModeData();
                // The one parameter is matched against all six columns, and a match in any one of
                // them includes the row.
                strSql = "SELECT * " +
                "FROM T_INSTORAGE_MODE " +
                "WHERE INSTORAGEMODEID LIKE :CONDITION OR " +
                "CODENO LIKE :CONDITION OR " +
                "SPELLNO LIKE :CONDITION OR " +
                "CUSTOMNO LIKE :CONDITION OR " +
                "STROKENO LIKE :CONDITION OR " +
                "INSTORAGEMODE LIKE :CONDITION";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                // Only a trailing wildcard is added, so "AB" matches values that start with AB. A
                // null or empty condition becomes "%", because C# treats null as empty in
                // concatenation; that matches any row with a non-null value in one of the six
                // columns.
                parameters.Add(":CONDITION", condition + "%");
                data.ExecuteDataset(strSql, parameters, (DataSet)inStorageModeData, "T_INSTORAGE_MODE");
                return inStorageModeData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获得入库方式表的信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                InStorageModeData odsInStoragemodeData = new InStorageModeData();
                // No filter or ordering, so the whole table comes back in no set order.
                string strSql = "SELECT * FROM T_INSTORAGE_MODE";
                data.ExecuteDataset(strSql, (DataSet)odsInStoragemodeData, "T_INSTORAGE_MODE");
                return odsInStoragemodeData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获得入库方式表的暂存信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindZC()
        {
            try
            {
                InStorageModeData odsInStoragemodeData = new InStorageModeData();
                // The literal pattern has wildcards on both sides, so any INSTORAGEMODE containing
                // that text matches, wherever the text appears.
                string strSql = "SELECT * FROM T_INSTORAGE_MODE where INSTORAGEMODE like '%暂存%'";
                data.ExecuteDataset(strSql, (DataSet)odsInStoragemodeData, "T_INSTORAGE_MODE");
                return odsInStoragemodeData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

    }
}
