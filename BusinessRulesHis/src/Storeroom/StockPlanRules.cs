/*
 * Business rules for stock plans, office-supply plans and the stock figures used to size them.
 * Each public method opens its own IDataAccess, passes it to one or more DAOs (mostly
 * StockPlanDAO), closes it in finally, and rethrows any failure as a LogonException that wraps the
 * original. Writes run in a SingleTransaction. The insert paths first take a number from
 * OperationNo, pad it to eight digits, prefix it, and stamp it into the first row.
 * FindIntegredLeechdomInfoByOfficeid merges duplicate item rows and sums their amounts.
 * FindStockPlanAdjion combines stock with sales or quota limits to get a plan amount.
 */
using System;
using System.Data;
using System.Collections;
using EntityData.His.Storeroom;
using Sylatro.Data;
using EntityDAO.His.Storeroom;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
using Sylatro.Framework.Common;
using EntityDAO.His.Clinic;

namespace BusinessRules.His.Storeroom
{
    public class StockPlanRules
    {
        #region StockPlanRules

        public StockPlanRules()
        { }

        #endregion

        #region insertData
        public void insertStockPlan(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction trans = new SingleTransaction(da);

            try
            {
                string stockNo = "";

                // Numbering example: if GetMaxOperationNo("CG") returns "123", PadLeft gives
                // "00000123" and STOCKNO becomes "CG00000123"; a value already eight or more
                // characters long is not padded. Only Tables[0].Rows[0] is stamped, so that row
                // must exist or the indexer throws and the call fails as LogonException.
                stockNo = OperationNo.GetMaxOperationNo("CG");

                stockNo = stockNo.PadLeft(8, '0');

                stockNo = "CG" + stockNo;

                entityData.Tables[0].Rows[0]["STOCKNO"] = stockNo;

                // OperationNo is called before Begin and is not given this access object, so the
                // number is taken outside the SingleTransaction that covers the insert.
                trans.Begin();

                StockPlanDAO StockPlan = new StockPlanDAO(da);
                StockPlan.insertEntity(entityData);

                trans.Commit();
            }
            catch (Exception eas)
            {
                trans.Rollback();
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }


        #endregion

        #region updateData
        /// <summary>
        /// Unlike the insert path, no number is assigned; the DataSet goes to the DAO as is, inside
        /// one transaction.
        /// </summary>
        public void updateStockPlan(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction trans = new SingleTransaction(da);
            try
            {
                trans.Begin();
                StockPlanDAO StockPlan = new StockPlanDAO(da);
                StockPlan.updateEntity(entityData);

                trans.Commit();
            }
            catch (Exception eas)
            {
                trans.Rollback();
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }

        #endregion

        #region deleteData

        /// <summary>
        /// Deletes the plan and its lines through the DAO deleteEntity inside a transaction, with
        /// no numbering step.
        /// </summary>
        public void deleteStockPlan(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction trans = new SingleTransaction(da);
            try
            {
                trans.Begin();
                StockPlanDAO StockPlan = new StockPlanDAO(da);
                StockPlan.deleteEntity(entityData);

                trans.Commit();
            }
            catch (Exception eas)
            {
                trans.Rollback();
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }

        #endregion

        #region FindByPrimaryKey
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                StockPlanDAO StockPlan = new StockPlanDAO(da);
                return StockPlan.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception eas)
            {
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region 找出所有药剂药房
        /// <summary>
        /// This lookup and the ones that follow open a connection, return the DAO result unchanged
        /// and close the connection, with no transaction.
        /// </summary>
        public DataSet FindMedicStorage()
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                StockPlanDAO sp = new StockPlanDAO(da);
                return sp.FindMedicStorage();
            }
            catch (Exception eas)
            {
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }

        public DataSet FindMedicStorageZero()
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                StockPlanDAO sp = new StockPlanDAO(da);
                return sp.FindMedicStorageZero();
            }
            catch (Exception eas)
            {
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }
        public DataSet FindUPMedicStorage(string str)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                StockPlanDAO sp = new StockPlanDAO(da);
                return sp.FindUPMedicStorage(str);
            }
            catch (Exception eas)
            {
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }


        /// <summary>
        /// Overloads taking a pharmacy id, or a pharmacy id and a time range, appear further down
        /// and call the matching DAO overloads.
        /// </summary>
        public DataSet FindStockNo()
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                StockPlanDAO sp = new StockPlanDAO(da);
                return sp.FindStockNo();
            }
            catch (Exception eas)
            {
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 找出指定药剂药房药品类别下的一批药品
        /// </summary>
        /// <param name="pharmacyid">药剂药房</param>
        /// <param name="leechdomno">药品类型</param>
        /// <returns>返回DataSet</returns>
        public DataSet FindForUpdateUnitNameByPharmacyIdAndLeechdomNoRule(string pharmacyid, string leechdomno)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                StockPlanDAO bd = new StockPlanDAO(da);

                return bd.FindForUpdateUnitNameByPharmacyIdAndLeechdomNoDAO(pharmacyid, leechdomno);
            }
            catch (Exception eas)
            {
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region FindStockNo
        public DataSet FindStockNo(string pharmacyId)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                StockPlanDAO sp = new StockPlanDAO(da);
                return sp.FindStockNo(pharmacyId);
            }
            catch (Exception eas)
            {

                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region FindStoreroomLeechdom
        public DataSet FindStoreroomLeechdom(string storeroomId)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                StockPlanDAO sp = new StockPlanDAO(da);
                return sp.FindStoreroomLeechdom(storeroomId);
            }
            catch (Exception eas)
            {

                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region DeleteStockPlan
        /// <summary>
        /// Unlike deleteStockPlan(DataSet), this delete by number runs without a SingleTransaction,
        /// so nothing is rolled back here if the DAO call throws.
        /// </summary>
        public void DeleteStockPlan(string stockNo)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                StockPlanDAO sp = new StockPlanDAO(da);
                sp.DeleteStockPlan(stockNo);
            }
            catch (Exception eas)
            {
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region 执行预统计存储过程,提供外部接口
        /// <summary>
        /// 执行预统计存储过程,提供外部接口
        /// </summary>
        /// <param name="storedProc"></param>
        /// <param name="keys"></param>
        /// <param name="inParamList"></param>
        /// <returns></returns>
        public DataSet ExecStoredProcRef(string storedProc, ArrayList keys, Hashtable inParamList, ref Hashtable outParamList)
        {
            // The procedure runs inside a transaction on this connection, so anything it writes is
            // committed only if the DAO returns normally and is rolled back on any exception. The
            // outParamList table goes through to the DAO, and the method never reassigns the ref
            // parameter itself.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();
            try
            {
                DataSet Exce_Reslut = new DataSet();
                ReportSolutionDAO bd = new ReportSolutionDAO(da);
                Exce_Reslut = bd.ExecStoredProc(storedProc, keys, inParamList, outParamList);
                trans.Commit();
                return Exce_Reslut;
            }
            catch (Exception eas)
            {
                trans.Rollback();
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        public DataSet FindLeechdomInfoByOfficeID(string OfficeID)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                DataSet ds = new DataSet();
                StockPlanDAO bd = new StockPlanDAO(da);
                ds = bd.FindLeechdomInfoByOfficeID(OfficeID);
                return ds;
            }
            catch (Exception eas)
            {
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// The DAO rows are collapsed to one row per group with equal LEECHDOMNAME, UNIT, SPECS,
        /// PACK, PRODUCTAREA and CHANGERATIO, with AMOUNT summed over the group. The source DataSet
        /// is only read through Select and ImportRow and is not modified.
        /// </summary>
        public DataSet FindIntegredLeechdomInfoByOfficeid(string OfficeID)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                DataSet ds = new DataSet();

                StockPlanDAO bd = new StockPlanDAO(da);

                ds = bd.FindIntegredLeechdomInfoByOfficeid(OfficeID);

                // Both clones copy only the schema. NewDataSet collects the merged rows, and
                // CompareDataSet is a scratch table refilled with one group on each pass.
                DataSet NewDataSet = ds.Clone();
                DataSet CompareDataSet = ds.Clone();

                DataRow[] refRows = new DataRow[0];
                DataRow[] oriRows = new DataRow[0];

                foreach (DataRow drFrom in ds.Tables[0].Rows)
                {
                    // CHANGERATIO goes into the filter without quotes, so a ratio of 10 becomes
                    // "CHANGERATIO=10" and a null ratio becomes "CHANGERATIO IS NULL".
                    string strChangeRatio = drFrom["CHANGERATIO"] == System.DBNull.Value ? " IS NULL" : "=" + drFrom["CHANGERATIO"].ToString();

                    SqlSplice r = string.Empty.AsRowFilter();

                    // Each null field becomes "is null", so null rows still join their group.
                    // Each single quote is doubled so that a name such as O'Brien stays a valid
                    // string literal inside the filter expression.
                    string leechdomname1 = drFrom["LEECHDOMNAME"] == System.DBNull.Value ? " is null" : " = '" + drFrom["LEECHDOMNAME"].ToString().Replace("'", "''") + "'";
                    string unit1 = drFrom["UNIT"] == System.DBNull.Value ? " is null" : " = '" + drFrom["UNIT"].ToString().Replace("'", "''") + "'";
                    string specs1 = drFrom["SPECS"] == System.DBNull.Value ? " is null" : " = '" + drFrom["SPECS"].ToString().Replace("'", "''") + "'";
                    string pack1 = drFrom["PACK"] == System.DBNull.Value ? " is null" : " = '" + drFrom["PACK"].ToString().Replace("'", "''") + "'";
                    string productarea1 = drFrom["PRODUCTAREA"] == System.DBNull.Value ? " is null" : " = '" + drFrom["PRODUCTAREA"].ToString().Replace("'", "''") + "'";

                    // Example: name A, unit B, null SPECS, pack C, area D and ratio 10 give
                    // "LEECHDOMNAME = 'A' AND UNIT = 'B' AND SPECS is null AND PACK = 'C' AND
                    // PRODUCTAREA = 'D' AND CHANGERATIO=10".
                    r += "LEECHDOMNAME" + leechdomname1 +
                         " AND UNIT" + unit1 +
                         " AND SPECS" + specs1 +
                         " AND PACK" + pack1 +
                         " AND PRODUCTAREA" + productarea1 +
                         " AND CHANGERATIO" + strChangeRatio;

                    // refRows shows whether this group was already merged into NewDataSet on an
                    // earlier pass; oriRows gathers every source row of the group.
                    refRows = NewDataSet.Tables[0].Select(r.ToString());
                    oriRows = ds.Tables[0].Select(r.ToString());
                    // The scratch table is cleared first, so rows from the previous group are not
                    // summed into this one.
                    CompareDataSet.Tables[0].Rows.Clear();

                    foreach (DataRow drFind in oriRows)
                    {
                        CompareDataSet.Tables[0].ImportRow(drFind);
                    }

                    // Only the first source row of a group triggers a merge. Later rows of the
                    // same group find their merged row in refRows and take the continue branch.
                    if (refRows.Length == 0)
                    {
                        CompareDataSet.Tables[0].DefaultView.Sort = "LEECHDOMNO DESC";
                        if (CompareDataSet.Tables[0].Rows.Count > 0)
                        {
                            DataRow dr = CompareDataSet.Tables[0].Rows[0];
                            if (CompareDataSet.Tables[0].Rows.Count > 1)
                            {
                                // The first scratch row collects the others' amounts. With AMOUNT
                                // values 5, null and 7, the loop adds 0 and then 7 to 5, and the
                                // merged row carries 12. A null AMOUNT on any row, the first one
                                // included, counts as zero.
                                dr.BeginEdit();
                                for (int i = 1; i < CompareDataSet.Tables[0].Rows.Count; i++)
                                {
                                    dr["AMOUNT"] = Convert.ToInt32(CompareDataSet.Tables[0].Rows[i]["AMOUNT"] == System.DBNull.Value ? 0 : CompareDataSet.Tables[0].Rows[i]["AMOUNT"])
                                        + Convert.ToInt32(dr["AMOUNT"] == DBNull.Value ? 0 : dr["AMOUNT"]);
                                }
                                dr.EndEdit();
                            }
                            // ImportRow copies the merged row, with its edited AMOUNT, into the
                            // result; this matters because the scratch table is cleared on the
                            // next pass. A group of one row is copied unchanged.
                            NewDataSet.Tables[0].ImportRow(dr);
                        }

                    }
                    else
                    {
                        continue;
                    }
                }
                return NewDataSet;

            }
            catch (Exception eas)
            {
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }

        #region 插入办公用品计划表
        /// <summary>
        /// 插入办公用品计划表
        /// </summary>
        /// <param name="entityData"></param>
        public void insertOfficeStockPlanEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction trans = new SingleTransaction(da);

            try
            {
                string appNo = "";

                // The numbering matches insertStockPlan but uses the OCG prefix and goes into
                // APPNO: a returned "42" becomes "OCG00000042".
                appNo = OperationNo.GetMaxOperationNo("OCG");

                appNo = appNo.PadLeft(8, '0');

                appNo = "OCG" + appNo;

                entityData.Tables[0].Rows[0]["APPNO"] = appNo;
                //办公用品计划默认为"初始状态"
                entityData.Tables[0].Rows[0]["APPSTATUS"] = 0;
                // ISSUMMARY is also set to 0 on the first row only; any other rows keep what the
                // caller put in.
                entityData.Tables[0].Rows[0]["ISSUMMARY"] = 0;

                trans.Begin();

                StockPlanDAO StockPlan = new StockPlanDAO(da);
                StockPlan.insertOfficeStockPlanEntity(entityData);

                trans.Commit();
            }
            catch (Exception eas)
            {
                trans.Rollback();
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region 修改办公用品计划表
        public void updateOfficeStockPlanEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction trans = new SingleTransaction(da);
            try
            {
                trans.Begin();
                StockPlanDAO StockPlan = new StockPlanDAO(da);
                StockPlan.updateOfficeStockPlanEntity(entityData);

                trans.Commit();
            }
            catch (Exception eas)
            {
                trans.Rollback();
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion



        #region 获取某药品某段时间内批量封装情况
        /// <summary>
        /// 获取某药品某段时间内批量封装情况
        /// </summary>
        /// <param name="leechdomno"></param>
        /// <param name="officeID"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public int getSealAmout(string leechdomno, string officeID, DateTime startDate, DateTime endDate)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                // Here Open is inside the try, so a failure to open is also rethrown as
                // LogonException. No transaction is used for this read.
                da.Open();
                StockPlanDAO dao = new StockPlanDAO(da);

                return dao.getSealAmout(leechdomno, officeID, startDate, endDate);

            }
            catch (Exception eas)
            {

                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region 查询单一办公用品出库单信息
        /// <summary>
        /// 查询单一办公用品出库单信息
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public System.Data.DataSet getOfficeStockPlanInfo(string condition)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                System.Data.DataSet ds = new System.Data.DataSet();

                StockPlanDAO bd = new StockPlanDAO(da);
                ds = bd.getOfficeStockPlanInfo(condition);
                return ds;
            }
            catch (Exception eas)
            {
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region 查询单一办公用品入库单明细
        /// <summary>
        /// 查询单一办公用品入库单明细
        /// </summary>
        /// <param name="AppNo"></param>
        /// <returns></returns>
        public DataSet getOfficeStockListPlanInfoByAppNo(string AppNo)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                StockPlanDAO SPD = new StockPlanDAO(da);
                return SPD.getOfficeStockListPlanInfoByAppNo(AppNo);
            }
            catch (Exception eas)
            {
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region 查询办公用品汇总情况
        /// <summary>
        /// 查询办公用品汇总情况
        /// </summary>
        /// <param name="submitofficeID"></param>
        /// <returns></returns>
        public DataSet getOffficeStockSum(string submitofficeID)
        {
            DataSet ds = new DataSet();
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                MedicStorageDAO msd = new MedicStorageDAO(da);
                StockPlanDAO bd = new StockPlanDAO(da);

                // Five columns are added to the DAO result. AUDITPRICE is copied from
                // WHOLESALEPRICE, UNITNAME and STOCKUNITID are looked up per row, and APPNO and
                // APPSMALLNO are left empty for the caller. If the query already returns a column
                // with one of these names, Columns.Add throws DuplicateNameException and the call
                // fails as LogonException.
                ds = bd.getOffficeStockSum(submitofficeID);
                //添加入库核价列
                ds.Tables[0].Columns.Add("AUDITPRICE", typeof(System.Decimal));
                ds.Tables[0].Columns.Add("UNITNAME", typeof(System.String));
                ds.Tables[0].Columns.Add("STOCKUNITID", typeof(String));
                ds.Tables[0].Columns.Add("APPNO", typeof(String));
                ds.Tables[0].Columns.Add("APPSMALLNO", typeof(int));

                //遍历入库核价列
                foreach (DataRow dr1 in ds.Tables[0].Rows)
                {
                    // One MedicStorageDAO query runs per row, keyed by LEECHDOMNO, and only its
                    // first row is used. When it returns null or no rows, UNITNAME and STOCKUNITID
                    // stay DBNull.
                    DataSet ds1 = msd.FindUPforStockPlan(dr1["LEECHDOMNO"].ToString());
                    dr1.BeginEdit();
                    dr1["AUDITPRICE"] = dr1["WHOLESALEPRICE"];

                    if (ds1 != null && ds1.Tables[0].Rows.Count > 0)
                    {
                        dr1["UNITNAME"] = ds1.Tables[0].Rows[0]["UNITNAME"];
                        dr1["STOCKUNITID"] = ds1.Tables[0].Rows[0]["STOCKUNITID"];
                    }
                    dr1.EndEdit();
                }
                return ds;
            }
            catch (Exception eas)
            {
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region insertStockPlanEntity
        public string insertStockPlanEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction trans = new SingleTransaction(da);

            try
            {
                string stockNo = "";
                // A CG number is taken as in insertStockPlan but written to APPNO rather than
                // STOCKNO. The method returns the string the DAO insert gives back, which need not
                // equal this number.
                stockNo = OperationNo.GetMaxOperationNo("CG");
                stockNo = stockNo.PadLeft(8, '0');
                stockNo = "CG" + stockNo;
                entityData.Tables[0].Rows[0]["APPNO"] = stockNo;

                trans.Begin();

                StockPlanDAO StockPlan = new StockPlanDAO(da);
                string newStockNo = StockPlan.insertStockPlanEntity(entityData);
                // This runs in the same transaction as the insert. If SUBMITOFFICEID or APPDATE
                // cannot be read, or the update throws, the inserted plan is rolled back too; a
                // DBNull APPDATE makes Convert.ToDateTime throw.
                StockPlan.updateSummaryStatus(entityData.Tables[0].Rows[0]["SUBMITOFFICEID"].ToString(), Convert.ToDateTime(entityData.Tables[0].Rows[0]["APPDATE"]));

                trans.Commit();
                return newStockNo;
            }
            catch (Exception eas)
            {
                trans.Rollback();
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }


        #endregion

        #region FindOfficeStockByPrimaryKey
        public DataSet FindOfficeStockByPrimaryKey(object strKeyValue)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                StockPlanDAO StockPlan = new StockPlanDAO(da);
                return StockPlan.FindOfficeStockByPrimaryKey(strKeyValue);
            }
            catch (Exception eas)
            {
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region updateStockPlanEntity
        public void updateStockPlanEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction trans = new SingleTransaction(da);
            try
            {
                trans.Begin();
                StockPlanDAO StockPlan = new StockPlanDAO(da);
                StockPlan.updateStockPlanEntity(entityData);

                trans.Commit();
            }
            catch (Exception eas)
            {
                trans.Rollback();
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region FindStockNo
        public DataSet FindStockNo(string pharmacyId, DateTime startTime, DateTime endTime)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                StockPlanDAO sp = new StockPlanDAO(da);
                return sp.FindStockNo(pharmacyId, startTime, endTime);
            }
            catch (Exception eas)
            {

                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region FindTwoStorageStockPlan
        /// <summary>
        /// This list comes from TwoStorageDAO rather than StockPlanDAO, over the same per-call
        /// connection.
        /// </summary>
        public DataSet FindTwoStorageStockPlan()
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                TwoStorageDAO two = new TwoStorageDAO(da);

                return two.FindTwoStorageStockPlan();
            }
            catch (Exception eas)
            {
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region DelStock

        public void DelStock(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction trans = new SingleTransaction(da);
            try
            {
                trans.Begin();
                StockPlanDAO StockPlan = new StockPlanDAO(da);
                StockPlan.DelStock(entityData);

                trans.Commit();
            }
            catch (Exception eas)
            {
                trans.Rollback();
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }

        #endregion

        #region getOfficeStockPlanInfo
        public DataSet getOfficeStockPlanInfo(string operatorID, DateTime startTime, DateTime endTime)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                StockPlanDAO StockPlan = new StockPlanDAO(da);

                return StockPlan.getOfficeStockPlanInfo(operatorID, startTime, endTime);
            }
            catch (Exception eas)
            {
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region 查询药品计划合理数
        /// <summary>
        /// 查询药品计划合理数(基数增补）
        /// </summary>
        /// <param name="leechdomNo">药品编码</param>
        /// <param name="referenceMonth">参考月份</param>
        /// <param name="planTypeMode">计划类别模式</param>
        /// <param name="officeID">当前操作科室</param>
        /// <param name="outHashTable">输出零散</param>
        public void FindStockPlanAdjion(string leechdomNo, int referenceMonth, int planTypeMode, string officeID, ref Hashtable outHashTable)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                // Results go into outHashTable instead of a return value, so the caller must pass
                // a non-null table. DrugStoreAmount and StorerommAmount are always written,
                // Sale_Amount only for mode 1, and Plan_Amount only for modes 1 and 2; any other
                // mode writes no plan amount.
                int iRationalityStorage = 0;
                //查询药品零散剂量
                InStoreRoomDAO dao = new InStoreRoomDAO(da);
                DataSet ds = dao.FindInstoreInfo(leechdomNo);
                // Only the first FindInstoreInfo row is used. With no row, StockUnitID and
                // StockUnitName are not written, and any value the caller's table already held
                // stays.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    outHashTable["StockUnitID"] = ds.Tables[0].Rows[0]["STOCKUNITID"].ToString();
                    outHashTable["StockUnitName"] = ds.Tables[0].Rows[0]["UNITNAME"].ToString();
                }

                //查询药剂药房库存
                int drugstoreStorage = 0;
                //从药剂药房取数
                CountDrugstoreDAO countDao = new CountDrugstoreDAO(da);
                DataSet countDs = countDao.FindLeechdomAmountInAllPharmacy(leechdomNo);
                if (countDs.Tables[0].Rows.Count > 0)
                {
                    // DBNull converts to an empty string, so a null or empty AMOUNT leaves the
                    // count at 0 and Convert.ToInt32 is never called on it.
                    if ("" != countDs.Tables[0].Rows[0]["AMOUNT"].ToString())
                    {
                        drugstoreStorage = Convert.ToInt32(countDs.Tables[0].Rows[0]["AMOUNT"]);
                    }
                }
                outHashTable["DrugStoreAmount"] = drugstoreStorage.ToString();

                //查询药剂仓库管理库存
                int manageStorage = 0;
                //从药剂仓库管理取数
                MedicStorageDAO medicDao = new MedicStorageDAO(da);
                DataSet medicDs = medicDao.FindLeechdomAllAmount(leechdomNo);
                if (medicDs.Tables[0].Rows.Count > 0)
                {
                    if ("" != medicDs.Tables[0].Rows[0]["AMOUNT"].ToString())
                    {
                        manageStorage = Convert.ToInt32(medicDs.Tables[0].Rows[0]["AMOUNT"]);
                    }
                }
                TwoStorageDAO twoStorageDao = new TwoStorageDAO(da);
                int twoStorage = twoStorageDao.FindLeechdomAllAmount(leechdomNo);
                // The storeroom figure is the MedicStorage total plus the TwoStorage total, so 80
                // + 20 gives StorerommAmount "100".
                manageStorage = manageStorage + twoStorage;
                outHashTable["StorerommAmount"] = manageStorage.ToString();

                // Both plan modes use this stock-on-hand total. For example, 30 in pharmacies plus
                // 100 in storerooms gives 130.
                iRationalityStorage = drugstoreStorage + manageStorage;

                //根据计划类型计算可计划数
                DateTime dtSystemTime = DateTime.Now;

                //销售计划类
                if (1 == planTypeMode)
                {
                    EcipeDetailDAO ecipeDetailDao = new EcipeDetailDAO(da);

                    int saleAmount = 0;
                    DataSet dsSale = ecipeDetailDao.FindEcipeDetailAmount(dtSystemTime, referenceMonth, leechdomNo);
                    if (dsSale.Tables[0].Rows.Count > 0)
                    {
                        if ("" != dsSale.Tables[0].Rows[0]["AMOUNT"].ToString())
                        {
                            // Integer division gives the monthly average, so 900 over a
                            // referenceMonth of 3 gives 300. A referenceMonth of 0 with a
                            // non-empty AMOUNT throws DivideByZeroException, which is rethrown as
                            // LogonException.
                            saleAmount = Convert.ToInt32(dsSale.Tables[0].Rows[0]["AMOUNT"]) / referenceMonth;
                        }
                    }
                    outHashTable["Sale_Amount"] = saleAmount.ToString();
                    int iPlanCount = 0;
                    // The plan is the monthly sale minus stock on hand and can be negative: 300 -
                    // 130 gives "170", while 100 - 130 gives "-30".
                    iPlanCount = saleAmount - iRationalityStorage;
                    outHashTable["Plan_Amount"] = iPlanCount.ToString();
                }
                //定额计划类
                else if (2 == planTypeMode)
                {

                    LeechdomQuotaDAO leechdomQuotaDao = new LeechdomQuotaDAO(da);
                    //操作科室是否有药品定额
                    int quotaCount = leechdomQuotaDao.FindCount(officeID, leechdomNo);
                    int bottom = 0;
                    int top = 0;
                    // Limits come from the first quota row; missing or null limits stay 0.
                    DataSet qtds = leechdomQuotaDao.FindUperAndLoweInfo(officeID, leechdomNo);
                    if (qtds.Tables[0].Rows.Count > 0)
                    {
                        if ("" != qtds.Tables[0].Rows[0]["STORAGELOWERLIMIT"].ToString())
                        {
                            bottom = Convert.ToInt32(qtds.Tables[0].Rows[0]["STORAGELOWERLIMIT"]);
                        }
                        // Top is read from STORAGEUPERLIMIT.
                        if ("" != qtds.Tables[0].Rows[0]["STORAGEUPERLIMIT"].ToString())
                        {
                            top = Convert.ToInt32(qtds.Tables[0].Rows[0]["STORAGEUPERLIMIT"]);
                        }
                    }
                    int iCalPlanAmount = 0;
                    // The lower limit is tried first. Only when stock is below it and the office
                    // has a quota does the plan aim for the upper limit. With bottom 50 and top
                    // 200, stock 30 gives 20, which is positive, so the plan becomes 200 - 30 =
                    // 170. Stock 60 gives -10, which is kept. With quotaCount 0, stock 30 leaves
                    // 20.
                    iCalPlanAmount = bottom - iRationalityStorage;
                    if (iCalPlanAmount > 0 && quotaCount > 0)
                    {
                        iCalPlanAmount = top - iRationalityStorage;
                    }
                    outHashTable["Plan_Amount"] = iCalPlanAmount.ToString();
                }
            }
            catch (Exception eas)
            {
                throw new LogonException(eas.Message, eas);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

    }
}
