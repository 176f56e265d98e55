/*
 * Stores and reads checklist detail rows in the H_CHECKLISTSDETAIL table through the injected
 * IDataAccess. insertEntity walks the rows of the caller's H_CHECKLISTSDETAIL DataTable and asks
 * GetTrueOrFalse, for each row, whether a stored row already has the same CHECKLISTNO and
 * CHECKNODENAME. When none does, the row is inserted; when one does, the row is handed to
 * updataByRow. The update paths match rows on checklist number and node name, while deleteEntity
 * and the two-key lookup match on checklist number and DETAILSERIALNUM. Every public method
 * rethrows any failure as a LogonException that carries the original message and keeps the
 * original as its inner exception.
 */
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using System;
using System.Collections;
using System.Data;
using System.Data.OracleClient;
using EntityData.His.Doctor;

namespace EntityDAO.His.Doctor
{
    /// <summary>
    /// Callers pass DataSets whose detail rows sit in a table named H_CHECKLISTSDETAIL, the same
    /// name FindByPrimaryKey uses for the tables it fills.
    /// </summary>
    public class ChecklistsDetailDAO : IEntityDAO
    {
        #region Initialize
        /// <summary>
        /// Only the second constructor sets this field, so an instance built with the parameterless
        /// constructor fails on its first call. The NullReferenceException is raised inside each
        /// method's try block and comes out as a LogonException.
        /// </summary>
        private IDataAccess data;
        public ChecklistsDetailDAO()
        { }
        public ChecklistsDetailDAO(IDataAccess data)
        {
            this.data = data;
        }
        #endregion

        #region 增加、更新、删除

        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // ParamFields pair each SQL parameter with the DataRow column it is read from, so
                // ExecuteNonQuery(row, sqlStatement) can bind values straight from each row. The
                // same statement object is reused for every row in the loop.
                SqlStruct sqlStatement = new SqlStruct();
                sqlStatement.SqlString = "INSERT INTO H_CHECKLISTSDETAIL (" +
               "CHECKLISTNO,DETAILSERIALNUM,CHECKNODENAME,CHECKNODECONTENT) " +
               "values (" +
               "@CHECKLISTNO,@DETAILSERIALNUM,@CHECKNODENAME,@CHECKNODECONTENT)";
                sqlStatement.ParamFields = new ParamField[] {
                        new ParamField("@CHECKLISTNO","CHECKLISTNO"),
                        new ParamField("@DETAILSERIALNUM","DETAILSERIALNUM"),
                        new ParamField("@CHECKNODENAME","CHECKNODENAME"),
                        new ParamField("@CHECKNODECONTENT","CHECKNODECONTENT") };

                // If the DataSet has no H_CHECKLISTSDETAIL table, the indexer returns null and the
                // loop throws, which surfaces as a LogonException. An empty table writes nothing.
                foreach (DataRow row in entityData.Tables["H_CHECKLISTSDETAIL"].Rows)//遍历一个DataSet中指定的datatable所有行
                {
                    // true means no stored row has this CHECKLISTNO and CHECKNODENAME. Example:
                    // with a stored row (C1, NodeA), an incoming (C1, NodeA) goes to updataByRow
                    // and only its content changes, while an incoming (C1, NodeB) is inserted with
                    // its own DETAILSERIALNUM.
                    if (GetTrueOrFalse(row) == true)
                    {
                        this.data.ExecuteNonQuery(row, sqlStatement);
                    }
                    else
                    {
                        // The existing row keeps its stored DETAILSERIALNUM; only CHECKNODECONTENT
                        // is overwritten with the incoming value.
                        this.updataByRow(row);
                    }
                }

            }
            catch (Exception ex)
            {
                // Each row runs as a separate statement, and this method does not undo the rows it
                // handled before a failure.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns true when no stored row matches the row's CHECKLISTNO and CHECKNODENAME, which
        /// tells insertEntity to insert. Both key values are passed as strings through ToString.
        /// </summary>
        private bool GetTrueOrFalse(DataRow row)
        {
            try
            {
                string strQuery = "SELECT H_CHECKLISTSDETAIL.CHECKLISTNO,H_CHECKLISTSDETAIL.DETAILSERIALNUM,H_CHECKLISTSDETAIL.CHECKNODENAME,H_CHECKLISTSDETAIL.CHECKNODECONTENT from H_CHECKLISTSDETAIL WHERE CHECKLISTNO=@CHECKLISTNO AND CHECKNODENAME=@CHECKNODENAME";
                QueryParameterCollection paramCollection = new QueryParameterCollection(2);
                paramCollection.Add("@CHECKLISTNO", row["CHECKLISTNO"].ToString());
                paramCollection.Add("@CHECKNODENAME", row["CHECKNODENAME"].ToString());
                DataSet ResultSet = new DataSet();
                this.data.ExecuteDataset(strQuery, paramCollection, ResultSet);


                // Any number of matches above zero counts as existing. Only the first result table
                // is inspected.
                if (ResultSet.Tables[0].Rows.Count > 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Overwrites CHECKNODECONTENT on every stored row with the same CHECKLISTNO and
        /// CHECKNODENAME, taking all three values from the given row. It returns nothing and does
        /// not check how many rows changed.
        /// </summary>
        private void updataByRow(DataRow row)
        {
            try
            {
                QueryParameterCollection paramCollection = new QueryParameterCollection(3);
                string strQuery = "UPDATE H_CHECKLISTSDETAIL SET CHECKNODECONTENT=@CHECKNODECONTENT WHERE CHECKLISTNO=@CHECKLISTNO AND CHECKNODENAME=@CHECKNODENAME";
                paramCollection.Add("@CHECKNODECONTENT", row["CHECKNODECONTENT"].ToString());
                paramCollection.Add("@CHECKLISTNO", row["CHECKLISTNO"].ToString());
                paramCollection.Add("@CHECKNODENAME", row["CHECKNODENAME"].ToString());
                this.data.ExecuteNonQuery(strQuery, paramCollection);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 更新一条数据记录
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStatement = new SqlStruct();
                // Unlike insertEntity, a row with no stored match is not inserted: the UPDATE
                // affects no rows and the loop moves on.
                sqlStatement.SqlString = "UPDATE H_CHECKLISTSDETAIL SET " +
                    "CHECKNODECONTENT=@CHECKNODECONTENT WHERE CHECKLISTNO=@CHECKLISTNO AND CHECKNODENAME=@CHECKNODENAME";
                sqlStatement.ParamFields = new ParamField[] {
                      new ParamField("@CHECKNODECONTENT","CHECKNODECONTENT"),
                      new ParamField("@CHECKLISTNO","CHECKLISTNO"),
                    new ParamField("@CHECKNODENAME","CHECKNODENAME") };

                foreach (DataRow row in entityData.Tables["H_CHECKLISTSDETAIL"].Rows)
                {
                    this.data.ExecuteNonQuery(row, sqlStatement);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除检查单详细记录
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStatement = new SqlStruct();
                // Deletes by CHECKLISTNO and DETAILSERIALNUM rather than by node name as the
                // update paths do, so each incoming row needs its serial number filled in.
                sqlStatement.SqlString = "DELETE FROM H_CHECKLISTSDETAIL" +
                    " WHERE CHECKLISTNO=@CHECKLISTNO AND " +
                    "DETAILSERIALNUM=@DETAILSERIALNUM";
                sqlStatement.ParamFields = new ParamField[] {
                    new ParamField("@CHECKLISTNO","CHECKLISTNO"),
                    new ParamField("@DETAILSERIALNUM","DETAILSERIALNUM")};

                foreach (DataRow row in entityData.Tables["H_CHECKLISTSDETAIL"].Rows)
                {
                    this.data.ExecuteNonQuery(row, sqlStatement);
                }

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 按主键查找
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStatement = new SqlStruct();
                string strQuery = "";
                QueryParameterCollection paramCollection;
                ChecklistsDetailData entity = new ChecklistsDetailData();
                // Despite the method's name, this filters on CHECKLISTNO alone, so every detail
                // row of one checklist comes back, in no defined order.
                strQuery = "SELECT H_CHECKLISTSDETAIL.CHECKLISTNO,H_CHECKLISTSDETAIL.DETAILSERIALNUM,H_CHECKLISTSDETAIL.CHECKNODENAME,H_CHECKLISTSDETAIL.CHECKNODECONTENT from H_CHECKLISTSDETAIL WHERE CHECKLISTNO=@CHECKLISTNO";
                paramCollection = new QueryParameterCollection(1);
                paramCollection.Add("@CHECKLISTNO", strKeyValue);
                // Fills the typed ChecklistsDetailData under the table name H_CHECKLISTSDETAIL,
                // which matches the table name the write methods read rows from.
                this.data.ExecuteDataset(strQuery, paramCollection, entity, "H_CHECKLISTSDETAIL");
                return entity;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 按主键查找
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStatement = new SqlStruct();
                string strQuery = "";
                QueryParameterCollection paramCollection;
                ChecklistsDetailData entity = new ChecklistsDetailData();
                strQuery = "SELECT H_CHECKLISTSDETAIL.CHECKLISTNO,H_CHECKLISTSDETAIL.DETAILSERIALNUM,H_CHECKLISTSDETAIL.CHECKNODENAME,H_CHECKLISTSDETAIL.CHECKNODECONTENT from H_CHECKLISTSDETAIL WHERE CHECKLISTNO=@CHECKLISTNO AND DETAILSERIALNUM=@DETAILSERIALNUM";
                paramCollection = new QueryParameterCollection(2);
                // KeyValue[0] is the checklist number and KeyValue[1] is the serial number. A list
                // with fewer than two items throws ArgumentOutOfRangeException, which is wrapped
                // in a LogonException.
                paramCollection.Add("@CHECKLISTNO", KeyValue[0]);
                paramCollection.Add("@DETAILSERIALNUM", KeyValue[1]);
                this.data.ExecuteDataset(strQuery, paramCollection, entity, "H_CHECKLISTSDETAIL");
                return entity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public DataSet GetAllByCheckListNo(string checklistno)
        {
            try
            {
                // Returns the same rows as FindByPrimaryKey(object), but ordered by
                // DETAILSERIALNUM and placed in a plain DataSet whose table name is left to
                // ExecuteDataset.
                string strSql = "SELECT HCD.CHECKLISTNO,HCD.DETAILSERIALNUM,HCD.CHECKNODENAME,HCD.CHECKNODECONTENT FROM H_CHECKLISTSDETAIL HCD WHERE HCD.CHECKLISTNO=@CHECKLISTNO ORDER BY HCD.DETAILSERIALNUM";
                QueryParameterCollection paraCol = new QueryParameterCollection(1);
                paraCol.Add("@CHECKLISTNO", checklistno);
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql, paraCol, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

    }

}
