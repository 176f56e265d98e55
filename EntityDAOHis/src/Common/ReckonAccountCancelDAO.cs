/*
 * Writes and reads T_RECKONACCOUNTCANCEL through an injected IDataAccess helper. insertEntity
 * sends an INSERT for every row of that table. updateEntity sends one only for rows in Added state
 * taken from GetChanges. Both lookups select the five stored columns filtered by SETTLEOPERATORID
 * and fill a ReckonAccountCancelData; the ArrayList overload uses only its first element.
 * Statements use @-prefixed placeholders, each ParamField names the matching placeholder, and
 * failures leave wrapped in a LogonException.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// 功能： 往来账清账业务流水记录DAO层
    /// 开始日期： 2006-03-07
    /// 最后修改日期： 2006-03-07
    /// </summary>
    public class ReckonAccountCancelDAO : IEntityDAO
    {
        /// <summary>
        /// Helper that runs every statement; only the one-argument constructor sets it.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ReckonAccountCancelDAO() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data">IDataAccess类型的数据操作辅助类</param>
        public ReckonAccountCancelDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region IDAO 成员
        /// <summary>
        /// 插入T_RECKONACCOUNTCANCEL数据基表记录
        /// </summary>
        /// <param name="entityData">包含数据定义的DataSet对象</param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();

                // The INSERT names five columns, ENDSETTLEDATE, OPERATEDATE, OPERATORID,
                // RECKONACCOUNTTYPE and SETTLEOPERATORID, and each row supplies exactly those
                // values.
                sqlstruct.SqlString =
                    "INSERT INTO T_RECKONACCOUNTCANCEL" +
                                "(ENDSETTLEDATE,OPERATEDATE,OPERATORID,RECKONACCOUNTTYPE,SETTLEOPERATORID) " +
                      "values (" +
                               "@ENDSETTLEDATE," +
                               "@OPERATEDATE," +
                               "@OPERATORID," +
                               "@RECKONACCOUNTTYPE," +
                               "@SETTLEOPERATORID)";
                sqlstruct.ParamFields = new ParamField[] {
                                       new ParamField("@ENDSETTLEDATE", "ENDSETTLEDATE"),
                                       new ParamField("@OPERATEDATE", "OPERATEDATE"),
                                       new ParamField("@OPERATORID", "OPERATORID"),
                                       new ParamField("@RECKONACCOUNTTYPE", "RECKONACCOUNTTYPE"),
                                       new ParamField("@SETTLEOPERATORID","SETTLEOPERATORID")
                                   };
                // Every row is sent whatever its RowState, so the caller decides what gets
                // inserted by what it puts in the table. An empty table sends nothing.
                foreach (DataRow row in entityData.Tables["T_RECKONACCOUNTCANCEL"].Rows)
                {
                    data.ExecuteNonQuery(row, sqlstruct);
                }
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改T_RECKONACCOUNTCANCEL基表记录（只处理新增记录）
        /// </summary>
        /// <param name="entityData">包含数据定义的DataSet对象</param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();

                // GetChanges yields a copy holding only added, modified or deleted rows, so the
                // loop touches changed rows only. When nothing has changed it returns null, and
                // the resulting NullReferenceException leaves wrapped in LogonException.
                foreach (DataRow row in entityData.GetChanges().Tables["T_RECKONACCOUNTCANCEL"].Rows)
                {
                    // Only Added is handled, so edits and deletions made in the DataSet never
                    // reach the database through this method.
                    switch (row.RowState)
                    {
                        case System.Data.DataRowState.Added:
                            //插入新记录方法
                            sqlstruct.SqlString =
                                "INSERT INTO T_RECKONACCOUNTCANCEL" +
                                            "(ENDSETTLEDATE,OPERATEDATE,OPERATORID,RECKONACCOUNTTYPE,SETTLEOPERATORID) " +
                                  "values (" +
                                            "@ENDSETTLEDATE," +
                                            "@OPERATEDATE," +
                                            "@OPERATORID," +
                                            "@RECKONACCOUNTTYPE," +
                                            "@SETTLEOPERATORID)";
                            sqlstruct.ParamFields = new ParamField[] {
                                               new ParamField("@ENDSETTLEDATE", "ENDSETTLEDATE"),
                                               new ParamField("@OPERATEDATE", "OPERATEDATE"),
                                               new ParamField("@OPERATORID", "OPERATORID"),
                                               new ParamField("@RECKONACCOUNTTYPE", "RECKONACCOUNTTYPE"),
                                               new ParamField("@SETTLEOPERATORID","SETTLEOPERATORID")
                                           };

                            // Values are read from the row in the GetChanges copy, which carries
                            // the same column values as the original row.
                            data.ExecuteNonQuery(row, sqlstruct);
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除T_RECKONACCOUNTCANCEL记录
        /// </summary>
        /// <param name="entityData">包含数据定义的DataSet对象</param>
        public void deleteEntity(System.Data.DataSet entityData)
        {

        }

        /// <summary>
        /// 检索指定的主键的数据记录
        /// </summary>
        /// <param name="strKeyValue">指定的主键的数据记录</param>
        /// <returns>DataSet  包含数据定义的DataSet对象</returns>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();

                string strSql = "";
                QueryParameterCollection param;
                ReckonAccountCancelData dataset = new ReckonAccountCancelData();
                // The filter is SETTLEOPERATORID, so every row carrying that value is returned.
                strSql =
                    "SELECT ENDSETTLEDATE,OPERATEDATE,OPERATORID,RECKONACCOUNTTYPE,SETTLEOPERATORID " +
                    "from T_RECKONACCOUNTCANCEL WHERE SETTLEOPERATORID=@SETTLEOPERATORID";

                param = new QueryParameterCollection(1);
                // The key object is bound unchanged to @SETTLEOPERATORID.
                param.Add("@SETTLEOPERATORID", strKeyValue);

                // Fills the T_RECKONACCOUNTCANCEL table of a new ReckonAccountCancelData, the same
                // table name the write paths read.
                data.ExecuteDataset(strSql, param, dataset, "T_RECKONACCOUNTCANCEL");
                return dataset;
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据一个字符串数组内的主键值进行查询
        /// </summary>
        /// <param name="KeyValue">主键值</param>
        /// <returns>DataSet  包含数据定义的DataSet对象</returns>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlstruct = new SqlStruct();

                string strSql = "";
                QueryParameterCollection param;
                ReckonAccountCancelData dataset = new ReckonAccountCancelData();
                strSql =
                    "SELECT ENDSETTLEDATE,OPERATEDATE,OPERATORID,RECKONACCOUNTTYPE,SETTLEOPERATORID " +
                    "from T_RECKONACCOUNTCANCEL WHERE SETTLEOPERATORID=@SETTLEOPERATORID";

                param = new QueryParameterCollection(1);
                // Only the first element is used and extra keys are ignored. An empty list raises
                // ArgumentOutOfRangeException, which leaves wrapped in LogonException.
                param.Add("@SETTLEOPERATORID", KeyValue[0]);

                data.ExecuteDataset(strSql, param, dataset, "T_RECKONACCOUNTCANCEL");
                return dataset;
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
