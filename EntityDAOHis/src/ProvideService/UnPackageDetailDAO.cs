/*
 * Inserts and reads the unpacking detail lines in PRS_UNPACKAGE_DETAIL through the IDataAccess
 * object kept in the data field. insertEntity binds each row of the DataSet's PRS_UNPACKAGE_DETAIL
 * table to one parameterized INSERT by column name. FindByPrimaryKey loads every line for one
 * unpacking number into a typed PrsUnpackageData. Both methods rethrow any failure as a
 * LogonException that keeps the original message and inner exception. The data field must be set
 * through the IDataAccess constructor before either method is called.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.ProvideService;

namespace EntityDAO.His.ProvideService
{
    /// <summary>
    /// UnPackageDetailDAO
    ///</summary>

    public class UnPackageDetailDAO
    {
        /// <summary>
        /// Holds the data-access object given to the constructor.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// This constructor leaves data null, so either method then fails on its first database
        /// call, and that failure comes back wrapped in LogonException.
        /// </summary>
        public UnPackageDetailDAO()
        {
        }

        /// <summary>
        /// Construcor with parameters.
        /// </summary>
        /// <param name="data">IDataAccess interface.</param>
        public UnPackageDetailDAO(IDataAccess data)
        {
            //Do not delete or modify the following code.
            //BEGIN
            this.data = data;
            //END
        }

        /// <summary>
        /// 新增拆包明细记录
        /// </summary>
        /// <param name="entityData">拆包记录表Data对象</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                ss.SqlString = "INSERT INTO PRS_UNPACKAGE_DETAIL(" +
                    "UNPACKAGENO," +//拆包单号
                    "UNPACKAGESMALLNO," +//拆包单号
                    "BATCHSERIALNO," +//批号
                    "PACKAGEID," +//包ID
                    "AMOUNT," +//数量
                    "PROVIDEPRICE," +//供应单价
                    "DESINFECTIONPRICE" +//消毒单价
                    ")  " +
                    "VALUES" +
                    "(" +
                    "@UNPACKAGENO," +
                    "@UNPACKAGESMALLNO," +
                    "@BATCHSERIALNO," +
                    "@PACKAGEID," +
                    "@AMOUNT," +
                    "@PROVIDEPRICE," +
                    "@DESINFECTIONPRICE" +
                    ")";
                // Each ParamField maps a placeholder to the DataRow column with the same name, so
                // the DataSet table must contain all seven columns.
                ss.ParamFields = new ParamField[]{
                    new ParamField("@UNPACKAGENO","UNPACKAGENO"),
                    new ParamField("@UNPACKAGESMALLNO","UNPACKAGESMALLNO"),
                    new ParamField("@BATCHSERIALNO","BATCHSERIALNO"),
                    new ParamField("@PACKAGEID","PACKAGEID"),
                    new ParamField("@AMOUNT","AMOUNT"),
                    new ParamField("@PROVIDEPRICE","PROVIDEPRICE"),
                    new ParamField("@DESINFECTIONPRICE","DESINFECTIONPRICE")
                };
                // Every row is inserted whatever its RowState. An empty table inserts nothing and
                // does not throw.
                foreach (DataRow detailRow in entityData.Tables["PRS_UNPACKAGE_DETAIL"].Rows)
                {
                    int ret = data.ExecuteNonQuery(detailRow, ss);
                    // A zero affected-row count stops the loop, and rows inserted before it are
                    // not undone here.
                    if (ret == 0) throw new LogonException("拆包明细记录表插入失败！");
                }
            }
            catch (Exception ex)
            {
                // This also rewraps the LogonException thrown above, so the caller gets a
                // LogonException whose inner exception is another LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据拆包单号查找拆包明细记录
        /// </summary>
        /// <param name="strKeyValue">拆包单号</param>
        /// <returns>拆包明细记录</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                string strSql = "SELECT * FROM PRS_UNPACKAGE_DETAIL WHERE UNPACKAGENO=@UNPACKAGENO";
                QueryParameterCollection parm = new QueryParameterCollection(1);
                // The key is only the unpacking number, so all detail lines of that order come
                // back, not a single line.
                parm.Add("@UNPACKAGENO", strKeyValue);

                PrsUnpackageData ds = new PrsUnpackageData();
                // Rows go into the typed dataset's PRS_UNPACKAGE_DETAIL table, and when nothing
                // matches that table is left empty.
                data.ExecuteDataset(strSql, parm, ds, "PRS_UNPACKAGE_DETAIL");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
