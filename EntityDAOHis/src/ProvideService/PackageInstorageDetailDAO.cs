/*
 * Stores and reads the detail lines of a package in-storage record in PRS_PACKAGEINSTORAGE_DETAIL
 * through the IDataAccess given to the constructor. FindByPrimaryKey joins the lines to the
 * package dictionary for names, and insertEntity writes every row of the supplied table.
 * updateEntity replays each row's ADO.NET RowState as an UPDATE, INSERT or DELETE keyed on
 * PACKAGEINSTORAGENO and SMALLPACKAGEINSTORAGENO. Both write methods treat zero affected rows as a
 * failure. deleteEntity always throws NotSupportedException, and the other methods report errors
 * as a LogonException.
 */
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System;
using System.Linq;
using System.Data;

namespace EntityDAO.His.ProvideService
{
    /// <summary>
    /// 包装入库子表
    /// </summary>
    public class PackageInstorageDetailDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// Only the IDataAccess constructor sets this; the parameterless one leaves it null.
        /// </summary>
        private IDataAccess data;
        public PackageInstorageDetailDAO() { }
        public PackageInstorageDetailDAO(IDataAccess data)
        {
            this.data = data;
        }
        /// <summary>
        /// 通过 入库单号 查询消毒包入库明细
        /// </summary>
        /// <param name="strKeyValue">入库单号</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                // MAXPACKAGENUM is the constant 0 for every row, and the inner join on PACKAGEID
                // drops lines whose package has no dictionary record.
                string SqlStr = "SELECT PACKAGEINSTORAGENO,SMALLPACKAGEINSTORAGENO,A.PACKAGEID,B.PACKAGENAME,0  MAXPACKAGENUM,A.PROVIDEPRICE,A.DESINFECTIONPRICE,AMOUNT,INVALIDATIONDATE from PRS_PACKAGEINSTORAGE_DETAIL A,PRS_PACKAGEDICTIONARY_RECORD B WHERE A.PACKAGEID=B.PACKAGEID AND PACKAGEINSTORAGENO=@PACKAGEINSTORAGENO";
                QueryParameterCollection sqlparam = new QueryParameterCollection();
                sqlparam.Add("@PACKAGEINSTORAGENO", strKeyValue);
                DataSet ds = new DataSet();
                data.ExecuteDataset(SqlStr, sqlparam, ds);
                return ds;

            }
            catch (Exception ex)
            {
                // Wraps any failure with its message and keeps the original as the inner
                // exception.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除（不支持）
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            // Always throws; detail lines are removed through the Deleted-row branch of
            // updateEntity.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStru = new SqlStruct();
                // Same eight columns as the INSERT in updateEntity's Added branch; keep both
                // statements in step when columns change.
                sqlStru.SqlString = "INSERT INTO PRS_PACKAGEINSTORAGE_DETAIL(PACKAGEINSTORAGENO,SMALLPACKAGEINSTORAGENO,PACKAGEID,PROVIDEPRICE,DESINFECTIONPRICE,AMOUNT,BATCHSERIAL,INVALIDATIONDATE)" +
                                    "  VALUES(@PACKAGEINSTORAGENO,@SMALLPACKAGEINSTORAGENO,@PACKAGEID,@PROVIDEPRICE,@DESINFECTIONPRICE,@AMOUNT,@BATCHSERIAL,@INVALIDATIONDATE)";
                ParamField[] parameters = new ParamField[8];
                parameters[0] = new ParamField("@PACKAGEINSTORAGENO", "PACKAGEINSTORAGENO");
                parameters[1] = new ParamField("@SMALLPACKAGEINSTORAGENO", "SMALLPACKAGEINSTORAGENO");
                parameters[2] = new ParamField("@PACKAGEID", "PACKAGEID");
                parameters[3] = new ParamField("@PROVIDEPRICE", "PROVIDEPRICE");
                parameters[4] = new ParamField("@DESINFECTIONPRICE", "DESINFECTIONPRICE");
                parameters[5] = new ParamField("@AMOUNT", "AMOUNT");
                parameters[6] = new ParamField("@BATCHSERIAL", "BATCHSERIAL");
                parameters[7] = new ParamField("@INVALIDATIONDATE", "INVALIDATIONDATE");
                sqlStru.ParamFields = parameters;
                int Opertaornum = 0;
                // Every row in the table is inserted, regardless of its RowState.
                foreach (DataRow dr in entityData.Tables["PRS_PACKAGEINSTORAGE_DETAIL"].Rows)
                {
                    Opertaornum = data.ExecuteNonQuery(dr, sqlStru);
                    // A zero count stops the loop at that row, and rows already inserted are not
                    // undone here. The LogonException is caught below and wrapped in a second one
                    // with the same message.
                    if (Opertaornum == 0)
                    {
                        throw new LogonException("消毒包入库明细记录表插入没有成功！");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                int rowsAffected = 0;
                SqlStruct sqlStru = new SqlStruct();
                // Shared by the Modified and Added branches, each of which refills all eight slots
                // before use, so no mapping from an earlier row carries over.
                ParamField[] parameters = new ParamField[8];
                // Unchanged rows match none of the three checks and are skipped. The checks are
                // separate ifs rather than else-ifs, but a row's state matches at most one of
                // them.
                foreach (DataRow dr in entityData.Tables["PRS_PACKAGEINSTORAGE_DETAIL"].Rows)
                {
                    //修改
                    if (dr.RowState == DataRowState.Modified)
                    {
                        // The key columns appear only in WHERE, so this path cannot move a line to
                        // another in-storage number or sub number.
                        sqlStru.SqlString = "UPDATE PRS_PACKAGEINSTORAGE_DETAIL SET PACKAGEID=@PACKAGEID,PROVIDEPRICE=@PROVIDEPRICE,  DESINFECTIONPRICE=@DESINFECTIONPRICE,AMOUNT=@AMOUNT,BATCHSERIAL = @BATCHSERIAL,INVALIDATIONDATE=@INVALIDATIONDATE WHERE PACKAGEINSTORAGENO=@PACKAGEINSTORAGENO AND SMALLPACKAGEINSTORAGENO=@SMALLPACKAGEINSTORAGENO";
                        parameters[0] = new ParamField("@PACKAGEID", "PACKAGEID");
                        parameters[1] = new ParamField("@PROVIDEPRICE", "PROVIDEPRICE");
                        parameters[2] = new ParamField("@DESINFECTIONPRICE", "DESINFECTIONPRICE");
                        parameters[3] = new ParamField("@AMOUNT", "AMOUNT");
                        parameters[4] = new ParamField("@BATCHSERIAL", "BATCHSERIAL");
                        parameters[5] = new ParamField("@INVALIDATIONDATE", "INVALIDATIONDATE");
                        parameters[6] = new ParamField("@PACKAGEINSTORAGENO", "PACKAGEINSTORAGENO");
                        parameters[7] = new ParamField("@SMALLPACKAGEINSTORAGENO", "SMALLPACKAGEINSTORAGENO");
                        sqlStru.ParamFields = parameters;
                        rowsAffected = data.ExecuteNonQuery(dr, sqlStru);
                        if (rowsAffected == 0)
                        {
                            throw new LogonException("消毒包入库明细记录表更新失败！");
                        }
                    }
                    //新增
                    if (dr.RowState == DataRowState.Added)
                    {
                        sqlStru.SqlString = "INSERT INTO PRS_PACKAGEINSTORAGE_DETAIL(PACKAGEINSTORAGENO,SMALLPACKAGEINSTORAGENO,PACKAGEID,PROVIDEPRICE,DESINFECTIONPRICE,AMOUNT,BATCHSERIAL,INVALIDATIONDATE)" +
                                    "  VALUES(@PACKAGEINSTORAGENO,@SMALLPACKAGEINSTORAGENO,@PACKAGEID,@PROVIDEPRICE,@DESINFECTIONPRICE,@AMOUNT,@BATCHSERIAL,@INVALIDATIONDATE)";
                        parameters[0] = new ParamField("@PACKAGEINSTORAGENO", "PACKAGEINSTORAGENO");
                        parameters[1] = new ParamField("@SMALLPACKAGEINSTORAGENO", "SMALLPACKAGEINSTORAGENO");
                        parameters[2] = new ParamField("@PACKAGEID", "PACKAGEID");
                        parameters[3] = new ParamField("@PROVIDEPRICE", "PROVIDEPRICE");
                        parameters[4] = new ParamField("@DESINFECTIONPRICE", "DESINFECTIONPRICE");
                        parameters[5] = new ParamField("@AMOUNT", "AMOUNT");
                        parameters[6] = new ParamField("@BATCHSERIAL", "BATCHSERIAL");
                        parameters[7] = new ParamField("@INVALIDATIONDATE", "INVALIDATIONDATE");
                        sqlStru.ParamFields = parameters;
                        rowsAffected = data.ExecuteNonQuery(dr, sqlStru);
                        if (rowsAffected == 0)
                        {
                            throw new LogonException("消毒包入库明细记录表新增失败！");
                        }

                    }
                    //删除
                    if (dr.RowState == DataRowState.Deleted)
                    {
                        // Only the two key columns are mapped for the delete.
                        ParamField[] param = new ParamField[2];
                        sqlStru.SqlString = "DELETE FROM PRS_PACKAGEINSTORAGE_DETAIL WHERE PACKAGEINSTORAGENO=@PACKAGEINSTORAGENO AND SMALLPACKAGEINSTORAGENO=@SMALLPACKAGEINSTORAGENO";
                        param[0] = new ParamField("@PACKAGEINSTORAGENO", "PACKAGEINSTORAGENO");
                        param[1] = new ParamField("@SMALLPACKAGEINSTORAGENO", "SMALLPACKAGEINSTORAGENO");
                        sqlStru.ParamFields = param;

                        // ADO.NET does not allow reading a Deleted row's current values, so
                        // RejectChanges restores its original values before the keys are bound. As
                        // a side effect, the row stays in the caller's table afterwards instead of
                        // being removed.
                        dr.RejectChanges();
                        rowsAffected = data.ExecuteNonQuery(dr, sqlStru);
                        if (rowsAffected == 0)
                        {
                            throw new LogonException("消毒包入库明细记录表删除失败！");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Wraps every error, including the LogonExceptions thrown inside the loop, in a
                // new LogonException with the same message.
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
