/*
 * Moves rows of R_OFFICEPATIENTCASEAMOUNT, one AMOUNT per OFFICEID, between ADO.NET DataSets and
 * the database through an injected IDataAccess. The write methods walk the DataSet table of that
 * name and send one parameterized statement per row, and they treat zero affected rows as a
 * failure. updateEntity chooses INSERT, DELETE or UPDATE from each changed row's RowState. The
 * read methods fill a new OfficePatientCaseAmountData or a plain DataSet, and two overloads reduce
 * the table to a single integer, for one office or for all qualifying clinical offices. Every
 * method rethrows any exception as a LogonException that keeps the original message and inner
 * exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.PatientCase.Report_BaseData;
namespace EntityDAO.His.PatientCase.Report_BaseData
{   
    /// <summary>
    /// 科室病人数量录入表(R_OFFICEPATIENTCASEAMOUNT)DAO层类
    /// </summary>
	public class OfficePatientCaseAmountDAO:IEntityDAO
    {
         /// <summary>
         /// Every query and statement in this class runs through this accessor. Only the
         /// constructor that takes an IDataAccess assigns it; the parameterless constructor leaves
         /// it unassigned.
         /// </summary>
         private IDataAccess data;
          
		public OfficePatientCaseAmountDAO()
		{}

        public OfficePatientCaseAmountDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region 基本方法的实现

        /// <summary>
        /// 插入一条记录
        /// </summary>
        /// <param name="entityData">实体数据</param>
        public void insertEntity( System.Data.DataSet entityData)
        {
            try
            {
            SqlStruct sqlst=new SqlStruct();

            sqlst.SqlString="INSERT INTO R_OFFICEPATIENTCASEAMOUNT (OFFICEID,AMOUNT) values (@OFFICEID,@AMOUNT)";
            // Each ParamField pairs a SQL parameter name with a column name. ExecuteNonQuery
            // receives each DataRow together with this mapping, so the table must carry OFFICEID
            // and AMOUNT columns.
            sqlst.ParamFields=new ParamField []{
                new ParamField("@OFFICEID", "OFFICEID"),
                new ParamField("@AMOUNT", "AMOUNT")};

                //执行操作
                int iResult;
                // Every row in the table is inserted whatever its RowState, and the single
                // statement object is reused for each row.
                foreach (System.Data.DataRow dr in entityData.Tables["R_OFFICEPATIENTCASEAMOUNT"].Rows)
                {
                    iResult = data.ExecuteNonQuery(dr, sqlst);
                    // Zero affected rows counts as a failure. Rows earlier in the loop have
                    // already been executed by the time this exception leaves it.
                    if (0 == iResult)
                    {
                        throw new Exception("数据插入失败！");
                    }
                }	
            }
            catch (Exception ex)
            {
                // Wrapping keeps the message and the InnerException, so callers see one exception
                // type for any failure, including the plain Exceptions thrown above.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改数据记录
        /// </summary>
        /// <param name="entityData">实体数据</param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                SqlStruct sqlst=new SqlStruct();
                int iResult;
                // 更新
                DataSet changes = entityData.GetChanges();
                // GetChanges returns null when no row was added, modified or deleted, so an
                // unchanged DataSet leads to no database calls. It returns a copy, so the RowState
                // handling below works on that copy and leaves the caller's rows in their current
                // state.
                if (changes == null)
                    return;
                foreach (DataRow dr in changes.Tables["R_OFFICEPATIENTCASEAMOUNT"].Rows)
                {
                    // GetChanges keeps only Added, Deleted and Modified rows, so these three cases
                    // cover every row reached here. The shared sqlst is refilled in each case
                    // before it is used.
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            //添加
                            sqlst.SqlString = "INSERT INTO R_OFFICEPATIENTCASEAMOUNT (OFFICEID,AMOUNT) values (@OFFICEID,@AMOUNT)";
                            sqlst.ParamFields = new ParamField[]  { 
				                    new ParamField("@OFFICEID", "OFFICEID"),
                                    new ParamField("@AMOUNT", "AMOUNT")

                                                };

                            iResult = data.ExecuteNonQuery(dr,sqlst);
                            if (0 == iResult)
                            {
                                throw new Exception("数据插入失败！");
                            }
                            break;
                        case DataRowState.Deleted:
                            //删除
                            sqlst.SqlString = "DELETE FROM R_OFFICEPATIENTCASEAMOUNT WHERE OFFICEID=@OFFICEID";
                            sqlst.ParamFields = new ParamField[]  { 
				                    new ParamField("@OFFICEID", "OFFICEID") };

                            // ADO.NET does not allow reading the current values of a Deleted row.
                            // RejectChanges restores the row's original values so that @OFFICEID
                            // can be read, which is why it must run before ExecuteNonQuery.
                            dr.RejectChanges();
                            iResult = data.ExecuteNonQuery(dr,sqlst);
                            if (0 == iResult)
                            {
                                throw new Exception("数据删除失败！");
                            }
                            break;
                        case DataRowState.Modified:
                            //修改
                            sqlst.SqlString = "UPDATE R_OFFICEPATIENTCASEAMOUNT SET AMOUNT=@AMOUNT WHERE OFFICEID=@OFFICEID";
                            // Only AMOUNT is written, and OFFICEID selects the row. For example, a
                            // row for office 12 whose AMOUNT changed from 30 to 34 sends AMOUNT=34
                            // WHERE OFFICEID=12.
                            sqlst.ParamFields = new ParamField[]  { 
				                    new ParamField("@AMOUNT", "AMOUNT"),
				                    new ParamField("@OFFICEID", "OFFICEID")

                                        };

                            iResult = data.ExecuteNonQuery(dr,sqlst);
                            if (0 == iResult)
                            {
                                throw new Exception("数据更新失败！");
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

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="entityData">实体数据</param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                SqlStruct sqlst=new SqlStruct();

                sqlst.SqlString="DELETE FROM R_OFFICEPATIENTCASEAMOUNT WHERE OFFICEID=@OFFICEID";
                sqlst.ParamFields=new ParamField []{ 
                new ParamField("@OFFICEID", "OFFICEID") };

                //执行操作
                int iResult;
                // Every row is deleted by its OFFICEID whatever its RowState. If no record
                // matches, for example because the office was already removed, the failure below
                // is raised.
                foreach (DataRow dr in entityData.Tables["R_OFFICEPATIENTCASEAMOUNT"].Rows)
                {
                    iResult = data.ExecuteNonQuery(dr, sqlst);
                    if (0 == iResult)
                    {
                        throw new Exception("数据删除失败！");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键查找数据集
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>System.Data.DataSet</returns>
        public System.Data.DataSet FindByPrimaryKey(System.Object strKeyValue)
        {
            try
            {
                SqlStruct sqlst=new SqlStruct();

                string sSQL = "";
                OfficePatientCaseAmountData  lOPCAD = new OfficePatientCaseAmountData();
                // The method always returns the new typed DataSet and never null. A key with no
                // match leaves its R_OFFICEPATIENTCASEAMOUNT table without matching rows.
                sSQL = "SELECT R_OFFICEPATIENTCASEAMOUNT.OFFICEID,R_OFFICEPATIENTCASEAMOUNT.AMOUNT from R_OFFICEPATIENTCASEAMOUNT WHERE OFFICEID=@OFFICEID"; 

                QueryParameterCollection pc = new QueryParameterCollection(1);
                pc.Add("@OFFICEID",strKeyValue);

                data.ExecuteDataset(sSQL,pc,lOPCAD,"R_OFFICEPATIENTCASEAMOUNT");
                
                return lOPCAD;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过主键查找实例对象
        /// </summary>
        /// <param name="KeyValue">键键值ArrayList</param>
        /// <returns>System.Data.DataSet</returns>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlst=new SqlStruct();

                string sSQL = "";
                OfficePatientCaseAmountData  lOPCAD = new OfficePatientCaseAmountData();
                sSQL = "SELECT R_OFFICEPATIENTCASEAMOUNT.OFFICEID,R_OFFICEPATIENTCASEAMOUNT.AMOUNT from R_OFFICEPATIENTCASEAMOUNT WHERE OFFICEID=@OFFICEID"; 

                QueryParameterCollection pc = new QueryParameterCollection(1);
                // Only the first list element is used as OFFICEID and any further elements are
                // ignored. An empty list makes the ArrayList indexer throw, which surfaces as
                // LogonException.
                pc.Add("@OFFICEID",KeyValue[0]);

                data.ExecuteDataset(sSQL,pc,lOPCAD,"R_OFFICEPATIENTCASEAMOUNT");
                
                return lOPCAD;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 获取所有记录

        /// <summary>
        /// 获取所有记录
        /// </summary>
        /// <returns>科室病人数量集合</returns>
        public System.Data.DataSet FindAllInfo()
        {
            try
            {
                string strSQL = string.Empty;
                OfficePatientCaseAmountData lOPCAD = new OfficePatientCaseAmountData();
                // The inner join with T_OFFICE adds each office's OFFICE and CODENO columns. It
                // drops any amount row whose OFFICEID has no match in T_OFFICE, and the result is
                // sorted by CODENO.
                strSQL = "SELECT R_OFFICEPATIENTCASEAMOUNT.*,T_OFFICE.OFFICE,T_OFFICE.CODENO  from R_OFFICEPATIENTCASEAMOUNT,T_OFFICE WHERE R_OFFICEPATIENTCASEAMOUNT.OFFICEID = T_OFFICE.OFFICEID ORDER BY CODENO";
                data.ExecuteDataset(strSQL, lOPCAD, "R_OFFICEPATIENTCASEAMOUNT");
                return lOPCAD;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 修改原有逻辑,为加快速度

        /// <summary>
        /// 根据科室Id获取数量
        /// </summary>
        /// <param name="officeID">科室Id</param>
        public int FindAmountForEnddatebedtotalByOfficeIdDAO(string officeID)
        {
            try
            {
                // The method returns the office's AMOUNT and falls back to 0 when no row exists or
                // AMOUNT is NULL. For example, a stored 35 returns 35.
                int amount = 0;
                string strSql = string.Empty;
                QueryParameterCollection paraCollection = new QueryParameterCollection(1);
                paraCollection.Add("@OFFICEID",officeID);
                DataSet dsTemp = new DataSet();
                strSql = "SELECT AMOUNT " +
                    "FROM R_OFFICEPATIENTCASEAMOUNT " +
                    "WHERE OFFICEID = @OFFICEID";

                data.ExecuteDataset(strSql, paraCollection, dsTemp, "ENDDATEBEDTOTAL");
                // If several rows share the OFFICEID, only the first one returned is read.
                if (dsTemp.Tables["ENDDATEBEDTOTAL"].Rows.Count == 0)
                    return 0;
                if (dsTemp.Tables["ENDDATEBEDTOTAL"].Rows[0]["AMOUNT"] != DBNull.Value)
                {
                    amount = Convert.ToInt32(dsTemp.Tables["ENDDATEBEDTOTAL"].Rows[0]["AMOUNT"]);
                }
                return amount;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取所有临床科室的数量合计
        /// </summary>
        public int FindAmountForEnddatebedtotalByOfficeIdDAO()
        {
            try
            {
                int amount = 0;
                string strSql = string.Empty;
                DataSet dsTemp = new DataSet();
                // SUM without GROUP BY yields one row. When no office passes the filters the sum
                // is NULL, and the DBNull check below turns it into 0. For example, two clinical
                // offices with beds and amounts 20 and 15 give 35. Offices whose DEPARTMENT is
                // '所有部门', whose BEDAMOUNT is 0, or whose AMOUNT is 0 are left out.
                strSql = "SELECT SUM(B.AMOUNT) AS AMOUNTER"
+" FROM T_OFFICE A,R_OFFICEPATIENTCASEAMOUNT B "
+" WHERE A.OFFICEID = B.OFFICEID "
+"AND  A.OFFICETYPE= '临床' "
+" AND A.DEPARTMENT <> '所有部门'"
+" AND A.BEDAMOUNT <> 0 "
+" AND B.AMOUNT <>0 ";

                data.ExecuteDataset(strSql, dsTemp, "ENDDATEBEDTOTAL");
                // An aggregate query returns a row anyway, so the DBNull test below is the check
                // that matters for empty input.
                if (dsTemp.Tables["ENDDATEBEDTOTAL"].Rows.Count == 0)
                    return 0;
                if (dsTemp.Tables["ENDDATEBEDTOTAL"].Rows[0]["AMOUNTER"] != DBNull.Value)
                {
                    amount = Convert.ToInt32(dsTemp.Tables["ENDDATEBEDTOTAL"].Rows[0]["AMOUNTER"]);
                }
                return amount;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion
    }
}
