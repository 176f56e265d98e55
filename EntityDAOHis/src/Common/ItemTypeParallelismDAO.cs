/*
 * Reads and writes ITEM_TYPE_PARALLELISM, a table of REGISTERTYPEID and ITEMID pairs, through an
 * injected IDataAccess. The Find methods fill a new untyped DataSet, either with the raw table or
 * with a join to T_REGISTER_TYPE and D_SUMMARY_INFO that adds REGISTERCLASS and CHARGEITEM. The
 * write methods apply one statement to each row of the caller's ITEM_TYPE_PARALLELISM table. Every
 * method rethrows failures as a plain Exception that wraps the original, so a LogonException
 * raised inside becomes its inner exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using EntityData.His;
using Sylatro.Data;
using EntityData.His.Common;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// 类名: ItemTypeParallelismDAO (ItemTypeParallelism)
    /// 属性: 检验项目关系
    /// 时间: 2009-10-13
    /// </summary>
    public class ItemTypeParallelismDAO
    {
        /// <summary>
        /// Set only by the constructor; every method needs it to be non-null.
        /// </summary>
        private IDataAccess data = null;

        #region 构造函数
        public ItemTypeParallelismDAO(IDataAccess data)
        {
            this.data = data;
        }
        #endregion


        #region 执行语句方法

        /// <summary>
        /// 返回感染与检验项目关系的数据内容
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                string sql = string.Empty;
                // A fresh DataSet on each call; its table is named ITEM_TYPE_PARALLELISM, and rows
                // come ordered by REGISTERTYPEID.
                DataSet ds = new DataSet();
                //构造sql语句
                sql = "SELECT * FROM ITEM_TYPE_PARALLELISM  ORDER BY REGISTERTYPEID";
                //执行sql
                data.ExecuteDataset(sql, ds, "ITEM_TYPE_PARALLELISM");

                return ds;
            }
            catch (Exception ex)
            {
                // Wraps the error as a plain Exception rather than a LogonException, so callers
                // that catch only LogonException will not catch these errors.
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        ///返回检验项目和感染名称的对应关系数据
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllSubject()
        {
            try
            {
                string sql = string.Empty;
                // The inner join drops any pair whose ITEMID or REGISTERTYPEID has no match in
                // D_SUMMARY_INFO or T_REGISTER_TYPE. The result table keeps the
                // ITEM_TYPE_PARALLELISM name, although its columns come from the joined tables.
                DataSet ds = new DataSet();
                //构造sql语句
                sql = "SELECT T_REGISTER_TYPE.REGISTERCLASS,D_SUMMARY_INFO.CHARGEITEM,T_REGISTER_TYPE.REGISTERTYPEID,D_SUMMARY_INFO.ITEMID FROM ITEM_TYPE_PARALLELISM,D_SUMMARY_INFO,T_REGISTER_TYPE WHERE ITEM_TYPE_PARALLELISM.ITEMID = D_SUMMARY_INFO.ITEMID AND ITEM_TYPE_PARALLELISM.REGISTERTYPEID = T_REGISTER_TYPE.REGISTERTYPEID";
                //执行sql
                data.ExecuteDataset(sql, ds, "ITEM_TYPE_PARALLELISM");

                return ds;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }







        /// <summary>
        /// 返回感染与检验项目关系的数据内容
        /// </summary>
        /// <returns></returns>
        public DataSet FindByRegID(int RegID)
        {
            try
            {
                string sql = string.Empty;
                QueryParameterCollection parameter;
                DataSet ds = new DataSet();
                //构造sql语句
                sql = "SELECT T_REGISTER_TYPE.REGISTERCLASS,D_SUMMARY_INFO.CHARGEITEM,T_REGISTER_TYPE.REGISTERTYPEID,D_SUMMARY_INFO.ITEMID FROM ITEM_TYPE_PARALLELISM,D_SUMMARY_INFO,T_REGISTER_TYPE WHERE ITEM_TYPE_PARALLELISM.ITEMID = D_SUMMARY_INFO.ITEMID AND ITEM_TYPE_PARALLELISM.REGISTERTYPEID = T_REGISTER_TYPE.REGISTERTYPEID AND T_REGISTER_TYPE.REGISTERTYPEID = @RegID";

                // Same join as FindAllSubject narrowed to one register type. RegID is bound under
                // the '@' prefix, unlike the ':' placeholders of the write methods, and the result
                // table is named "0", so callers read it by that name or by index.
                parameter = new QueryParameterCollection(1);
                parameter.Add("@RegID", RegID);
                //执行sql
                data.ExecuteDataset(sql, parameter, ds, "0");

                return ds;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }



        #endregion

        #region 实体数据处理方法

        #region 删除实体数据
        /// <summary>
        /// 删除实体数据
        /// </summary>
        /// <param name="entityData">包含数据的实体数据集DataSet</param>
        public void DeleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "DELETE FROM ITEM_TYPE_PARALLELISM WHERE REGISTERTYPEID = :REGISTERTYPEID AND ITEMID = :ITEMID";
                sqlStruct.ParamFields = new ParamField[]
				{
                    new ParamField(":REGISTERTYPEID", "REGISTERTYPEID"),
                    new ParamField(":ITEMID", "ITEMID")
				};

                int Result = 0;
                // Each row's REGISTERTYPEID and ITEMID pair identifies the record to delete. Every
                // row is processed regardless of RowState, and a pair that matches nothing throws
                // and stops the loop.
                foreach (DataRow dr in entityData.Tables["ITEM_TYPE_PARALLELISM"].Rows)
                {
                    Result = data.ExecuteNonQuery(dr, sqlStruct);
                    if (Result == 0)
                    {
                        throw new LogonException("对应关系没有删除成功!");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        #endregion

        #region 新增实体数据
        /// <summary>
        /// 新增实体数据
        /// </summary>
        /// <param name="entityData">包含数据的实体数据集DataSet</param>
        public void InsertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "INSERT INTO ITEM_TYPE_PARALLELISM (REGISTERTYPEID,ITEMID) VALUES (:REGISTERTYPEID,:ITEMID)";
                sqlStruct.ParamFields = new ParamField[]
				{
                    new ParamField(":REGISTERTYPEID", "REGISTERTYPEID"),
                    new ParamField(":ITEMID", "ITEMID")
				};

                int Result = 0;
                foreach (DataRow dr in entityData.Tables["ITEM_TYPE_PARALLELISM"].Rows)
                {
                    // Only Added rows are inserted, so pairs already loaded from the database are
                    // not written again.
                    if (dr.RowState == DataRowState.Added)
                    {
                        Result = data.ExecuteNonQuery(dr, sqlStruct);
                        // A zero count throws; pairs inserted earlier in the loop are not undone
                        // here.
                        if (Result == 0)
                        {
                            throw new LogonException("对应关系没有新增成功!");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }


        #endregion

        #endregion
    }
}
