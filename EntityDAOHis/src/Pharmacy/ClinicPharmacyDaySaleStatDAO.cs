/*
 * Reads and writes P_CLINICPHARMACYDAYSALESTAT rows through an injected IDataAccess. Each row is
 * keyed by ID and holds a pharmacy, two operator/date pairs, a SUMMARK flag and five money
 * columns. insertEntity and deleteEntity send one statement per row of the DataSet table of that
 * name, and updateEntity dispatches on each changed row's RowState; the results of ExecuteNonQuery
 * are not inspected. The FindAccountInfo overloads join T_OPERATOR through CLINICOPERATORID and
 * rename the money columns. They filter by pharmacy plus either a calendar day or a cut-off time
 * with a SUMMARK value. UpdateSumMark moves SUMMARK from 0 to 1 up to a cut-off, so totals read
 * with sumMark 0 must be taken before it runs. All exceptions are rethrown as LogonException.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Pharmacy;

namespace EntityDAO.His.Pharmacy
{   
    /// <summary>
    /// 临床药房账务信息表(P_CLINICPHARMACYDAYSALESTAT)DAO层类
    /// </summary>
	public class ClinicPharmacyDaySaleStatDAO:IEntityDAO
    {
         /// <summary>
         /// All methods run their SQL through this accessor. Only the constructor that takes an
         /// IDataAccess assigns it; the parameterless one leaves it unassigned.
         /// </summary>
         private IDataAccess data;
		public ClinicPharmacyDaySaleStatDAO()
		{
        }
        public ClinicPharmacyDaySaleStatDAO(IDataAccess data)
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

            // ID is supplied by each DataRow along with the other eleven columns; this statement
            // does not generate it.
            sqlst.SqlString="INSERT INTO P_CLINICPHARMACYDAYSALESTAT (ID,PHARMACYID,OPERATORID,OPERATEDATE,CLINICOPERATORID,CLINICOPERATEDATE,SUMMARK,XCYMONEY,ZCYMONEY,YBMONEY,TYWTFMONEY,WFYTFMONEY) values (@ID,@PHARMACYID,@OPERATORID,@OPERATEDATE,@CLINICOPERATORID,@CLINICOPERATEDATE,@SUMMARK,@XCYMONEY,@ZCYMONEY,@YBMONEY,@TYWTFMONEY,@WFYTFMONEY)";
            // The twelve ParamFields cover the twelve columns of the INSERT, and each pairs a
            // parameter with the DataRow column of the same name.
            sqlst.ParamFields=new ParamField []{
                new ParamField("@ID", "ID"),
                new ParamField("@PHARMACYID", "PHARMACYID"),
                new ParamField("@OPERATORID", "OPERATORID"),
                new ParamField("@OPERATEDATE", "OPERATEDATE"),
                new ParamField("@CLINICOPERATORID", "CLINICOPERATORID"),
                new ParamField("@CLINICOPERATEDATE", "CLINICOPERATEDATE"),
                new ParamField("@SUMMARK", "SUMMARK"),
                new ParamField("@XCYMONEY", "XCYMONEY"),
                new ParamField("@ZCYMONEY", "ZCYMONEY"),
                new ParamField("@YBMONEY", "YBMONEY"),
                new ParamField("@TYWTFMONEY", "TYWTFMONEY"),
                new ParamField("@WFYTFMONEY", "WFYTFMONEY")};

                //执行操作
                foreach (System.Data.DataRow dr in entityData.Tables["P_CLINICPHARMACYDAYSALESTAT"].Rows)
                {
                    // Every row is inserted whatever its RowState. The affected-row count is
                    // discarded, so only an exception from IDataAccess stops the loop, and rows
                    // already sent by then stay sent.
                    data.ExecuteNonQuery(dr, sqlst);
                }	
            }
            catch (Exception ex)
            {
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

                DataSet changes = entityData.GetChanges();
                // GetChanges returns null when nothing changed, and then no statement is run.
                // Otherwise it returns a copy holding only Added, Deleted and Modified rows, and
                // that copy is what the loop below walks.
                if (changes == null)
                {
                    return;
                }

                // 更新
                foreach (DataRow dr in changes.Tables["P_CLINICPHARMACYDAYSALESTAT"].Rows)
                {
                    // Each case refills the shared sqlst before executing, so the order in which
                    // rows arrive does not leave stale SQL behind.
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            //添加
                            sqlst.SqlString = "INSERT INTO P_CLINICPHARMACYDAYSALESTAT (ID,PHARMACYID,OPERATORID,OPERATEDATE,CLINICOPERATORID,CLINICOPERATEDATE,SUMMARK,XCYMONEY,ZCYMONEY,YBMONEY,TYWTFMONEY,WFYTFMONEY) values (@ID,@PHARMACYID,@OPERATORID,@OPERATEDATE,@CLINICOPERATORID,@CLINICOPERATEDATE,@SUMMARK,@XCYMONEY,@ZCYMONEY,@YBMONEY,@TYWTFMONEY,@WFYTFMONEY)";
                            // These are the same column list and parameters as insertEntity, so an
                            // Added row is written exactly as a direct insert would write it.
                            sqlst.ParamFields = new ParamField[]  { 
				                        new ParamField("@ID", "ID"),
				                        new ParamField("@PHARMACYID", "PHARMACYID"),
				                        new ParamField("@OPERATORID", "OPERATORID"),
				                        new ParamField("@OPERATEDATE", "OPERATEDATE"),
				                        new ParamField("@CLINICOPERATORID", "CLINICOPERATORID"),
				                        new ParamField("@CLINICOPERATEDATE", "CLINICOPERATEDATE"),
				                        new ParamField("@SUMMARK", "SUMMARK"),
				                        new ParamField("@XCYMONEY", "XCYMONEY"),
				                        new ParamField("@ZCYMONEY", "ZCYMONEY"),
				                        new ParamField("@YBMONEY", "YBMONEY"),
                                        new ParamField("@TYWTFMONEY", "TYWTFMONEY"),
                                        new ParamField("@WFYTFMONEY", "WFYTFMONEY")

                                                };

                            data.ExecuteNonQuery(dr,sqlst);

                            break;
                        case DataRowState.Deleted:
                            //删除
                            sqlst.SqlString = "DELETE P_CLINICPHARMACYDAYSALESTAT WHERE ID=@ID";
                            sqlst.ParamFields = new ParamField[]  { 
				                    new ParamField("@ID", "ID") };

                            // ADO.NET does not allow reading current values from a Deleted row.
                            // RejectChanges restores the original values so that @ID can be read,
                            // and it must come before ExecuteNonQuery.
                            dr.RejectChanges();
                            data.ExecuteNonQuery(dr,sqlst);

                            break;
                        case DataRowState.Modified:
                            //修改
                            sqlst.SqlString = "UPDATE P_CLINICPHARMACYDAYSALESTAT SET PHARMACYID=@PHARMACYID,OPERATORID=@OPERATORID,OPERATEDATE=@OPERATEDATE,CLINICOPERATORID=@CLINICOPERATORID,CLINICOPERATEDATE=@CLINICOPERATEDATE,SUMMARK=@SUMMARK,XCYMONEY=@XCYMONEY,ZCYMONEY=@ZCYMONEY,YBMONEY=@YBMONEY,TYWTFMONEY=@TYWTFMONEY,WFYTFMONEY=@WFYTFMONEY WHERE ID=@ID";
                            // Every column except ID is written, and ID only selects the record.
                            // The ParamFields list @ID in the middle rather than in SQL order.
                            sqlst.ParamFields = new ParamField[]  { 
				                    new ParamField("@PHARMACYID", "PHARMACYID"),
				                    new ParamField("@OPERATORID", "OPERATORID"),
				                    new ParamField("@OPERATEDATE", "OPERATEDATE"),
				                    new ParamField("@CLINICOPERATORID", "CLINICOPERATORID"),
				                    new ParamField("@CLINICOPERATEDATE", "CLINICOPERATEDATE"),
				                    new ParamField("@SUMMARK", "SUMMARK"),
				                    new ParamField("@XCYMONEY", "XCYMONEY"),
				                    new ParamField("@ZCYMONEY", "ZCYMONEY"),
				                    new ParamField("@YBMONEY", "YBMONEY"),
				                    new ParamField("@ID", "ID"),
                                    new ParamField("@TYWTFMONEY", "TYWTFMONEY"),
                                    new ParamField("@WFYTFMONEY", "WFYTFMONEY")
                                        };

                            data.ExecuteNonQuery(dr,sqlst);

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

                // Each row is removed by its ID whatever its RowState.
                sqlst.SqlString="DELETE P_CLINICPHARMACYDAYSALESTAT WHERE ID=@ID";
                sqlst.ParamFields=new ParamField []{ 
                new ParamField("@ID", "ID") };

                //执行操作
                foreach (DataRow dr in entityData.Tables["P_CLINICPHARMACYDAYSALESTAT"].Rows)
                {
                    // The count is discarded, so an ID with no matching record does not stop the
                    // loop.
                    data.ExecuteNonQuery(dr, sqlst);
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
                ClinicPharmacyDaySaleStatData  lPSD = new ClinicPharmacyDaySaleStatData();
                // SELECT * gives the result table whatever columns the database table has, loaded
                // into the P_CLINICPHARMACYDAYSALESTAT table of a new
                // ClinicPharmacyDaySaleStatData. The method never returns null.
                sSQL = "SELECT * from P_CLINICPHARMACYDAYSALESTAT WHERE ID=@ID"; 

                QueryParameterCollection pc = new QueryParameterCollection(1);
                pc.Add("@ID",strKeyValue);

                data.ExecuteDataset(sSQL,pc,lPSD,"P_CLINICPHARMACYDAYSALESTAT");
                
                return lPSD;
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
                ClinicPharmacyDaySaleStatData  lPSD = new ClinicPharmacyDaySaleStatData();
                sSQL = "SELECT * from P_CLINICPHARMACYDAYSALESTAT WHERE ID=@ID"; 

                QueryParameterCollection pc = new QueryParameterCollection(1);
                // Only the first element is used as ID. An empty list makes the ArrayList indexer
                // throw, which surfaces as LogonException.
                pc.Add("@ID",KeyValue[0]);

                data.ExecuteDataset(sSQL,pc,lPSD,"P_CLINICPHARMACYDAYSALESTAT");
                
                return lPSD;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 主营业务获取数据集

        /// <summary>
        /// 通过指定条件获取对应账务数据信息集合(药剂科)
        /// </summary>
        /// <param name="pharmacyId">药房Id</param>
        /// <param name="operatorId">操作员Id</param>
        /// <param name="date">日期</param>
        /// <returns>账务数据信息集合</returns>
        public System.Data.DataSet FindAccountInfo(string pharmacyId, string operatorId, string date)
        {
            string strSQL = string.Empty;
            System.Data.DataSet lCSDataSet = new DataSet();
            QueryParameterCollection pc = new QueryParameterCollection();
            try
            {
                // Returns one row per record of this pharmacy and operator whose OPERATEDATE falls
                // on the given day. It is joined to T_OPERATOR through CLINICOPERATORID to add
                // OPERATORNAME and CODENO, so the filter is on OPERATORID while the name shown
                // belongs to CLINICOPERATORID. XCYMONEY comes back as TOTALMONEY, YBMONEY as
                // DISCOUNTDEFRAY, TYWTFMONEY as RETURNMONEY and WFYTFMONEY as NOSENDRETURNCHARGE,
                // and ZCYMONEY keeps its name.
                strSQL = "SELECT P.XCYMONEY  TOTALMONEY,P.ZCYMONEY,P.YBMONEY  DISCOUNTDEFRAY,P.TYWTFMONEY  RETURNMONEY,"
                                            + "P.WFYTFMONEY  NOSENDRETURNCHARGE,TP.OPERATORNAME,TP.CODENO "
                            + "FROM P_CLINICPHARMACYDAYSALESTAT P,T_OPERATOR TP "
                            + "WHERE P.CLINICOPERATORID = TP.OPERATORID AND P.OPERATORID = :OPERATORID "
                                    + " AND P.PHARMACYID = :PHARMACYID "
                                    + " AND DATE(P.OPERATEDATE) = :DATE";

                // The date goes in as a string and is compared with DATE(P.OPERATEDATE), so it
                // must be in a form the database reads as a date.
                pc.Add(":PHARMACYID", pharmacyId);
                pc.Add(":OPERATORID", operatorId);
                pc.Add(":DATE", date);
                // No table name is passed here, unlike the FindByPrimaryKey methods.
                data.ExecuteDataset(strSQL, pc, lCSDataSet);
                return lCSDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过指定条件获取对应账务数据信息集合(药房)
        /// </summary>
        /// <param name="pharmacyId">药房Id</param>
        /// <param name="date">日期</param>
        /// <returns>账务数据信息集合</returns>
        public System.Data.DataSet FindAccountInfo(string pharmacyId, string date)
        {
            string strSQL = string.Empty;
            System.Data.DataSet lCSDataSet = new DataSet();
            QueryParameterCollection pc = new QueryParameterCollection();
            try
            {
                // This uses the same columns, aliases and join as the three-argument overload but
                // has no P.OPERATORID filter. The day's records for the pharmacy come back for
                // every operator, less any whose CLINICOPERATORID has no T_OPERATOR row.
                strSQL = "SELECT P.XCYMONEY  TOTALMONEY,P.ZCYMONEY,P.YBMONEY  DISCOUNTDEFRAY,P.TYWTFMONEY  RETURNMONEY,"
                                            + "P.WFYTFMONEY  NOSENDRETURNCHARGE,TP.OPERATORNAME,TP.CODENO "
                            + "FROM P_CLINICPHARMACYDAYSALESTAT P,T_OPERATOR TP "
                            + "WHERE P.CLINICOPERATORID = TP.OPERATORID "
                                    + " AND P.PHARMACYID = :PHARMACYID "
                                    + " AND DATE(P.OPERATEDATE) = :DATE";

                pc.Add(":PHARMACYID", pharmacyId);
                pc.Add(":DATE", date);
                data.ExecuteDataset(strSQL, pc, lCSDataSet);
                return lCSDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过指定条件获取对应未结帐的账务数据信息集合
        /// </summary>
        /// <param name="pharmacyId">药房Id</param>
        /// <param name="sumDateTime">结帐日期</param>
        /// <param name="sumMark">结帐标识</param>
        /// <returns>账务数据信息集合</returns>
        public System.Data.DataSet FindAccountInfo(string pharmacyId, string sumDateTime, int sumMark)
        {
            string strSQL = string.Empty;
            System.Data.DataSet lCSDataSet = new DataSet();
            QueryParameterCollection pc = new QueryParameterCollection();
            try
            {
                // CLINICOPERATEDATE is compared with <= rather than matched to one day, so all
                // records up to and including the cut-off that carry the given SUMMARK are
                // returned. With sumMark 0 these are exactly the rows UpdateSumMark would mark
                // next.
                strSQL = "SELECT P.XCYMONEY  TOTALMONEY,P.ZCYMONEY,P.YBMONEY  DISCOUNTDEFRAY,P.TYWTFMONEY  RETURNMONEY,"
                                            + "P.WFYTFMONEY  NOSENDRETURNCHARGE,TP.OPERATORNAME,TP.CODENO "
                            + "FROM P_CLINICPHARMACYDAYSALESTAT P,T_OPERATOR TP "
                            + "WHERE P.CLINICOPERATORID = TP.OPERATORID "
                                    + " AND P.PHARMACYID = :PHARMACYID "
                                    + " AND P.CLINICOPERATEDATE <= :SUMDATETIME "
                                    + " AND P.SUMMARK = :SUMMARK";

                pc.Add(":PHARMACYID", pharmacyId);
                pc.Add(":SUMDATETIME", sumDateTime);
                // sumMark goes in as an int and is compared with SUMMARK, which UpdateSumMark sets
                // from 0 to 1.
                pc.Add(":SUMMARK", sumMark);
                data.ExecuteDataset(strSQL, pc, lCSDataSet);
                return lCSDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过指定条件获取对应未结帐的账务数据合计
        /// </summary>
        /// <param name="pharmacyId">药房Id</param>
        /// <param name="sumDateTime">结帐日期</param>
        /// <param name="sumMark">结帐标识</param>
        /// <returns>账务数据信息集合</returns>
        public System.Data.DataSet FindAccountSumInfo(string pharmacyId, string sumDateTime, int sumMark)
        {
            string strSQL = string.Empty;
            System.Data.DataSet lCSDataSet = new DataSet();
            QueryParameterCollection pc = new QueryParameterCollection();
            try
            {
                // Aggregates without GROUP BY return a single row even when nothing matches, and
                // each sum is then NULL. There is no T_OPERATOR join here, so records whose
                // CLINICOPERATORID has no operator row still count, although the detail overload
                // omits them. For example, two matching records with XCYMONEY 100 and 50 give
                // TOTALMONEY 150.
                strSQL = "SELECT sum(P.XCYMONEY)  TOTALMONEY,sum(P.ZCYMONEY)  ZCYMONEY,sum(P.YBMONEY)  DISCOUNTDEFRAY,sum(P.TYWTFMONEY)  RETURNMONEY,"
                                            + "sum(P.WFYTFMONEY)  NOSENDRETURNCHARGE "
                            + "FROM P_CLINICPHARMACYDAYSALESTAT P "
                            + "WHERE  P.PHARMACYID = :PHARMACYID "
                                    + " AND P.CLINICOPERATEDATE <= :SUMDATETIME "
                                    + " AND P.SUMMARK = :SUMMARK";

                pc.Add(":PHARMACYID", pharmacyId);
                pc.Add(":SUMDATETIME", sumDateTime);
                pc.Add(":SUMMARK", sumMark);
                data.ExecuteDataset(strSQL, pc, lCSDataSet);
                return lCSDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 更新结帐信息
        /// </summary>
        /// <param name="pharmacyId">药房Id</param>
        /// <param name="sumDateTime">结帐时间</param>
        /// <returns>数据集</returns>
        public System.Data.DataSet UpdateSumMark(string pharmacyId, string sumDateTime)
        {
            string strSQL = string.Empty;
            System.Data.DataSet lCSDataSet = new DataSet();
            QueryParameterCollection pc = new QueryParameterCollection();
            try
            {
                // This uses the same pharmacy and cut-off filter as FindAccountSumInfo with
                // sumMark 0. Reading totals first and then calling this covers the same records,
                // provided none are added in between. Rows already at 1 are left alone, so a
                // second call with the same arguments marks nothing new. For example, three
                // unmarked records at or before the cut-off all become 1, and a later sumMark 0
                // query no longer returns them.
                strSQL = "UPDATE P_CLINICPHARMACYDAYSALESTAT SET SUMMARK = 1 "
                            + "WHERE  PHARMACYID = :PHARMACYID "
                                    + " AND CLINICOPERATEDATE <= :SUMDATETIME "
                                    + " AND SUMMARK = 0";
                pc.Add(":PHARMACYID", pharmacyId);
                pc.Add(":SUMDATETIME", sumDateTime);
                // The UPDATE runs through ExecuteDataset instead of ExecuteNonQuery, so no
                // affected-row count is available. The DataSet returned is the new one passed in
                // here.
                data.ExecuteDataset(strSQL, pc, lCSDataSet);
                return lCSDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

    }
}
