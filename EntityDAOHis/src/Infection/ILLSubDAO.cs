/*
 * Maintains IF_ILLSUB, where each row, keyed by SUBILLID, is a sub-entry under a disease code
 * (ILLCODE) with a name and a STATE flag. The three write methods take a DataSet holding a table
 * named IF_ILLSUB and run one SqlStruct statement per row, with the row supplying the placeholder
 * values. The read methods fill a new DataSet whose table is also named IF_ILLSUB, so a read
 * result has the table name the writes look up. Every method rethrows failures as LogonException
 * wrapping the original.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Collections;

namespace EntityDAO.His.Infection
{
    /// <summary>
    /// 基础数据 － 疾病分类库 类(该类提供对数据的存取方法)
    /// </summary>
    public class ILLSubDAO
    {
        #region  Agent Members
        private IDataAccess data;
        /// <summary>
        /// 疾病分类库 接口构造函数
        /// </summary>
        /// <param name="data"></param>
        public ILLSubDAO(IDataAccess data)
        {
            this.data = data;

        }
        #endregion
        /// <summary>
        ///	根据数据集插入记录到ILLSUB表中
        /// </summary>
        /// <param name="entityData">数据集</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct stru = new SqlStruct();

                // The statement is built once and reused for every row; only the row values
                // change.
                stru.SqlString = "INSERT INTO IF_ILLSUB(" +
                    "SUBILLID, " +
                    "ILLCODE, " +
                    "SUBILLSUBNAME, " +
                    "STATE " +
                    ") values (" +
                    "@SUBILLID, " + //关联疾病简码编码
                    "@ILLCODE, " + //关联疾病编码
                    "@SUBILLSUBNAME, " + //关联疾病项目名称
                    "@STATE)";      //失效标志
                // Each ParamField names a placeholder and the row column that supplies its value.
                stru.ParamFields = new ParamField[]{
                    new ParamField("@ILLCODE","ILLCODE"), //关联疾病编码
                    new ParamField("@SUBILLSUBNAME","SUBILLSUBNAME"), //关联疾病项目名称
                    new ParamField("@STATE","STATE"), //失效标志
                    new ParamField("@SUBILLID","SUBILLID"), //关联疾病简码编码
                    };

                // If the DataSet lacks an IF_ILLSUB table, the indexer returns null and the loop
                // throws, which surfaces as LogonException. An empty table runs nothing. A failing
                // row stops the loop after the earlier rows have already been executed.
                foreach (DataRow row in entityData.Tables["IF_ILLSUB"].Rows)
                {
                    data.ExecuteNonQuery(row, stru);
                }

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        ///	根据数据集更新记录到ILLSUB表中
        /// </summary>
        /// <param name="entityData">数据集</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct stru = new SqlStruct();
                // Rewrites code, name and state for the row whose SUBILLID matches; SUBILLID
                // itself cannot be changed through this method.
                stru.SqlString = "UPDATE IF_ILLSUB SET " +
                 "ILLCODE=@ILLCODE," +
                 "SUBILLSUBNAME=@SUBILLSUBNAME," +
                 "STATE=@STATE " +
                "where  " +
                "SUBILLID=@SUBILLID " +
                "";
                stru.ParamFields = new ParamField[]{
                    new ParamField("@ILLCODE","ILLCODE"), //关联疾病编码
                    new ParamField("@SUBILLSUBNAME","SUBILLSUBNAME"), //关联疾病项目名称
                    new ParamField("@STATE","STATE"), //失效标志
                    new ParamField("@SUBILLID","SUBILLID"), //关联疾病简码编码
                    };

                foreach (DataRow row in entityData.Tables["IF_ILLSUB"].Rows)
                {
                    data.ExecuteNonQuery(row, stru);
                }

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        ///	根据执行结果表对象删除ILLSUB表中的记录
        /// </summary>
        /// <param name="entityData">entity对象</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct stru = new SqlStruct();
                // Only SUBILLID is read from each row; the row's other columns do not affect which
                // record is removed.
                stru.SqlString = "DELETE FROM IF_ILLSUB " +
                " where SUBILLID=@SUBILLID  ";
                stru.ParamFields = new ParamField[]{
                    new ParamField("@SUBILLID","SUBILLID"), //关联疾病简码编码
                    };

                foreach (DataRow row in entityData.Tables["IF_ILLSUB"].Rows)
                {
                    data.ExecuteNonQuery(row, stru);
                }

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        ///	根据按主键查找记录,功能其实与显示详细功能相同，只是检索条件为主键查询，只返回一条记录
        /// </summary>
        ///<param name="KeyValue">主键值数组</param>
        ///<returns>结果集</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                string sqlText = string.Empty;
                sqlText = "SELECT IF_ILLSUB.* from IF_ILLSUB WHERE SUBILLID=@SUBILLID";

                QueryParameterCollection paramCollection = new QueryParameterCollection(1);
                // Only the first element is used as SUBILLID and later ones are ignored. An empty
                // list throws ArgumentOutOfRangeException, which is wrapped in LogonException.
                paramCollection.Add("@SUBILLID", KeyValue[0]);

                DataSet entityData = new DataSet();
                data.ExecuteDataset(sqlText, paramCollection, entityData, "IF_ILLSUB");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///	根据ID查找记录
        /// </summary>
        /// <param name="strKeyValue">查询的ID值</param>
        /// <returns>结果集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                string sqlText = string.Empty;

                sqlText = "SELECT IF_ILLSUB.* FROM IF_ILLSUB " +
                " WHERE  SUBILLID=@SUBILLID";

                QueryParameterCollection paramCollection = new QueryParameterCollection(1);
                // Runs the same lookup as the ArrayList overload but takes the ID directly.
                paramCollection.Add("@SUBILLID", strKeyValue);

                DataSet entityData = new DataSet();
                data.ExecuteDataset(sqlText, paramCollection, entityData, "IF_ILLSUB");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///	查询所有记录
        /// </summary>
        /// <returns>结果集</returns>
        public DataSet FindAll()
        {
            try
            {

                string sqlText = string.Empty;
                EntityData.His.Infection.ILLSubData entityData = new EntityData.His.Infection.ILLSubData();

                // Only this read filters on STATE: rows with STATE -1 are left out here but are
                // still returned by the ID and code lookups. The result is filled into the typed
                // ILLSubData.
                sqlText = "SELECT IF_ILLSUB.* from IF_ILLSUB where STATE != -1";
                data.ExecuteDataset(sqlText, entityData, "IF_ILLSUB");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        ///	按主键值删除记录
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                string sqlText = string.Empty;

                sqlText = "Delete FROM IF_ILLSUB " +
                " WHERE  SUBILLID=@SUBILLID";

                QueryParameterCollection paramCollection = new QueryParameterCollection(1);
                paramCollection.Add("@SUBILLID", strKeyValue);

                // The affected-row count is discarded, so a SUBILLID that matches nothing goes
                // unnoticed.
                data.ExecuteNonQuery(sqlText, paramCollection);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据疾病编码查询子编码
        /// </summary>
        /// <param name="illCode"></param>
        /// <returns></returns>
        public DataSet FindByILLCode(string illCode)
        {
            try
            {
                string sqlText = string.Empty;
                // Returns every sub-entry of the disease code, including those with STATE -1.
                sqlText = "SELECT IF_ILLSUB.* FROM IF_ILLSUB where ILLCODE = @ILLCODE";

                QueryParameterCollection paramCollection = new QueryParameterCollection(1);
                paramCollection.Add("@ILLCODE", illCode);

                DataSet entityData = new DataSet();
                data.ExecuteDataset(sqlText, paramCollection, entityData, "IF_ILLSUB");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
