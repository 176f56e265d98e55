/*
 * Maintains IF_SUFFERILL rows, each keyed by SUFFERILLID, linking a report (REPORTID) to a disease
 * code and sub-code with a PARTICIPANTSTAT value. Writes take a DataSet holding a table named
 * IF_SUFFERILL and run one SqlStruct statement per row. Reads fill a new DataSet under that same
 * table name with the five columns listed explicitly. Row deletes and ID lookups key on
 * SUFFERILLID, while DeleteByPrimaryKey removes by REPORTID. Every method rethrows failures as
 * LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Collections;

namespace EntityDAO.His.Infection
{
    /// <summary>
    /// 基础数据 － 就诊人患病 类(该类提供对数据的存取方法)
    /// </summary>
    public class SufferILLDAO
    {
        #region  Agent Members

        private IDataAccess data;

        /// <summary>
        /// 基础数据 － 就诊人患病 接口构造函数
        /// </summary>
        /// <param name="data"></param>
        public SufferILLDAO(IDataAccess data)
        {
            this.data = data;
        }
        #endregion


        /// <summary>
        ///	根据数据集插入记录到IF_SUFFERILL表中
        /// </summary>
        /// <param name="entityData">数据集</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                sqlStruct.SqlString = "INSERT INTO IF_SUFFERILL(" +
                    "SUFFERILLID, " +
                    "REPORTID, " +
                    "ILLCODE, " +
                    "SUBILLID," +
                    "PARTICIPANTSTAT " +
                    ") values (" +
                    "@SUFFERILLID, " + //信息交互序号
                    "@REPORTID, " + //医技报告单编码
                    "@ILLCODE, " + //疾病编码
                    "@SUBILLID," + //疾病简码编码
                     "@PARTICIPANTSTAT" + //参与情况
                    ")";

                // Each ParamField names a placeholder and the row column that supplies its value.
                sqlStruct.ParamFields = new ParamField[]{
                    new ParamField("@SUFFERILLID","SUFFERILLID"), //信息交互序号
                    new ParamField("@REPORTID","REPORTID"), //医技报告单编码
                    new ParamField("@ILLCODE","ILLCODE"), //疾病编码
                     new ParamField("@SUBILLID","SUBILLID"), //疾病简码编码
                     new ParamField("@PARTICIPANTSTAT","PARTICIPANTSTAT"), //参与情况
                    };

                // Rows are executed one by one. A missing IF_SUFFERILL table makes the indexer
                // return null and the loop throw. A failing row stops the loop after the earlier
                // rows have run.
                foreach (DataRow row in entityData.Tables["IF_SUFFERILL"].Rows)
                {
                    data.ExecuteNonQuery(row, sqlStruct);
                }

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///	根据数据集更新记录到IF_SUFFERILL表中
        /// </summary>
        /// <param name="entityData">数据集</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                // The WHERE reuses @REPORTID and @ILLCODE from the SET list, so a record matches
                // only if its stored report and code equal the row's values, and those two columns
                // are rewritten with what they already hold. In effect only SUBILLID and
                // PARTICIPANTSTAT change. For example, a row with SUFFERILLID 7, REPORTID R1 and
                // ILLCODE C2 matches nothing if the stored record 7 has ILLCODE C1.
                sqlStruct.SqlString = "UPDATE IF_SUFFERILL SET " +
                 "REPORTID=@REPORTID," +
                 "ILLCODE=@ILLCODE," +
                 "SUBILLID=@SUBILLID," +
                 "PARTICIPANTSTAT=@PARTICIPANTSTAT " +
                "where  " +
                "SUFFERILLID=@SUFFERILLID and REPORTID=@REPORTID and ILLCODE=@ILLCODE " +
                "";


                sqlStruct.ParamFields = new ParamField[]{
                    new ParamField("@REPORTID","REPORTID"), //医技报告单编码
                    new ParamField("@ILLCODE","ILLCODE"), //疾病编码
                     new ParamField("@SUBILLID","SUBILLID"), //疾病简码编码
                     new ParamField("@PARTICIPANTSTAT","PARTICIPANTSTAT"), //参与情况
                     new ParamField("@SUFFERILLID","SUFFERILLID"), //信息交互序号
                    };
                foreach (DataRow row in entityData.Tables["IF_SUFFERILL"].Rows)
                {
                    data.ExecuteNonQuery(row, sqlStruct);
                }

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        ///	根据执行结果表对象删除IF_SUFFERILL表中的记录
        /// </summary>
        /// <param name="entityData">entity对象</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {

                SqlStruct sqlStruct = new SqlStruct();

                // Deletes by SUFFERILLID alone, unlike the update, which also requires the report
                // and code to match.
                sqlStruct.SqlString = "DELETE FROM IF_SUFFERILL " +
                " where SUFFERILLID=@SUFFERILLID";

                sqlStruct.ParamFields = new ParamField[]{ 
                    new ParamField("@SUFFERILLID","SUFFERILLID"), 
                    };

                foreach (DataRow row in entityData.Tables["IF_SUFFERILL"].Rows)
                {
                    data.ExecuteNonQuery(row, sqlStruct);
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

                sqlText = "SELECT SUFFERILLID,REPORTID,ILLCODE,SUBILLID,PARTICIPANTSTAT from IF_SUFFERILL " +
                    "WHERE SUFFERILLID=@SUFFERILLID";
                QueryParameterCollection paramCollection = new QueryParameterCollection(1);
                // Only KeyValue[0] is used. An empty list throws ArgumentOutOfRangeException,
                // which is wrapped in LogonException.
                paramCollection.Add("@SUFFERILLID", KeyValue[0]);

                DataSet entityData = new DataSet();
                data.ExecuteDataset(sqlText, paramCollection, entityData, "IF_SUFFERILL");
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

                sqlText = "SELECT SUFFERILLID,REPORTID,ILLCODE,SUBILLID,PARTICIPANTSTAT FROM IF_SUFFERILL " +
                " WHERE SUFFERILLID=@SUFFERILLID";

                QueryParameterCollection paramCollection = new QueryParameterCollection(1);
                paramCollection.Add("@SUFFERILLID", strKeyValue);

                DataSet entityData = new DataSet();
                data.ExecuteDataset(sqlText, paramCollection, entityData, "IF_SUFFERILL");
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
                DataSet entityData = new DataSet();

                // No filter is applied, so every row is returned.
                sqlText = "SELECT SUFFERILLID,REPORTID,ILLCODE,SUBILLID,PARTICIPANTSTAT from IF_SUFFERILL";
                data.ExecuteDataset(sqlText, entityData, "IF_SUFFERILL");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///	按医技报告单编码删除记录
        /// </summary>
        /// <param name="strKeyValue">医技报告单编码</param>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                string sqlText = string.Empty;

                // The value taken is a REPORTID, so one call removes every row attached to that
                // report, however many SUFFERILLIDs it has.
                sqlText = "Delete FROM IF_SUFFERILL " +
                 " WHERE REPORTID=@REPORTID ";

                QueryParameterCollection paramCollection = new QueryParameterCollection(1);
                paramCollection.Add("@REPORTID", strKeyValue);

                data.ExecuteNonQuery(sqlText, paramCollection);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
