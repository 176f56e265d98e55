/*
 * Holds the business rules for temporary medical orders: saving new order groups together with
 * their automatically attached orders, editing them by deleting and reinserting, voiding them,
 * checking drug rows against pharmacy stock, and a set of read-only lookups. Every public method
 * except the constructor opens its own IDataAccess, closes it in a finally block, and rethrows any
 * failure as a LogonException carrying the original message. The insert, update, delete, affirm
 * and void methods also run inside a SingleTransaction, which commits at the end or rolls back on
 * any exception. insertEntity and updateEntity store an ISAPPLICATION flag in the isapplication
 * field, and the two private attached-order builders copy it onto each row they create, so a
 * builder uses the flag from the latest insert or update on the same instance. Both save paths
 * number rows into groups by PARENTNO and CHILDNO, and only the CHILDNO 1 row of a group, its
 * head, has attached orders.
 */
using System;
using System.Collections;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework.Common;

using EntityDAO.His.Common;
using EntityDAO.His.Doctor;
using EntityDAO.His.Inpatient;
using EntityData.His.Common;
using EntityData.His.Doctor;
namespace BusinessRules.His.Doctor
{
    /// <summary>
    /// Function：	临时医嘱/临时交代
    /// </summary>
    public class TempMedOrdRules
    {
        /// <summary>
        /// Set by insertEntity from the first row of the incoming set, and by updateEntity from
        /// the first modified row, and read by both attached-order builders.
        /// </summary>
        private string isapplication = string.Empty;
        public TempMedOrdRules() { }
        #region 非执行纸的方法：
        #region 新增/修改/删除

        /// <summary>
        /// 增加
        /// </summary>
        public void insertEntity(DataSet entityData, string inHosOfficeID, string OperatorID)
        {
            // Each public method creates and opens its own connection at this point and closes it
            // in finally, so no connection outlives the call.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            // This is read before the transaction starts and needs at least one row. Both
            // attached-order builders copy this first-row flag onto every attached row created
            // during this call.
            isapplication = entityData.Tables[0].Rows[0]["ISAPPLICATION"].ToString().Trim();
            SingleTransaction tran = new SingleTransaction(data);

            tran.Begin();
            try
            {
                // Main and attached orders are all written through the same data object, so the
                // commit below covers both and a failure in either rolls back both.
                insertEntityTempMedOrd(entityData, inHosOfficeID, OperatorID, data);

                tran.Commit();

            }
            catch (Exception e)
            {
                tran.Rollback();
                // This catches every exception, including the LogonExceptions the builders throw,
                // and rewraps it so callers see a LogonException whose message is the original
                // one.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 保存一个临时医嘱（包括执行单）
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntityTempMedOrd(DataSet entityData, string inHosOfficeID, string OperatorID, IDataAccess data)
        {
            // The method opens, begins and commits nothing itself. The caller passes in the open
            // connection and owns the transaction, as insertEntity does.
            int parentNo;
            int j = 1;
            // The timestamp is taken once, so every row saved in this call gets the same
            // OCCURDATE, and an empty first start time is filled with that same value.
            string currentDateTime = DateTime.Now.ToString();

            TempMedOrdDAO dao = new TempMedOrdDAO(data);
            // Clone copies only the schema. The numbering loop fills this table with the head row
            // of each group, which is the input the attached-order builders expect.
            DataTable table = entityData.Tables[0].Clone();

            //获取parentNo,细化措施:临时医嘱的序号+获取该病人下的临时医嘱号的个数。不可否定可能存在重复。
            parentNo = dao.FindTempMedOrdParentNo(entityData.Tables[0].Rows[0]["INHOSID"].ToString().Trim(),
                                                entityData.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString().Trim());
            //判断下达时间是否为空
            string inTime = entityData.Tables[0].Rows[0]["STARTTIME"].ToString();
            // Only the first row's empty start time is filled in. Later rows keep an empty value
            // on purpose, because the numbering loop reads an empty STARTTIME as "continue the
            // current group".
            if (inTime == "")
            {
                entityData.Tables[0].Rows[0]["STARTTIME"] = currentDateTime;
            }
            // flag sends the first row into the current group whatever its start time, so the
            // first group always starts at CHILDNO 1.
            bool flag = true;

            //如果有已经使用过的医嘱号(这种情况可能性很少)
            parentNo++;

            // The loop numbers rows into groups. The first row opens group parentNo (already one
            // above the DAO's value). A later row with an empty STARTTIME joins the current group
            // with the next CHILDNO. A later row with a start time opens the next PARENTNO at
            // CHILDNO 1. Example: the DAO returns 5 and the start times are t, empty, empty, t2,
            // empty, which gives (6,1), (6,2), (6,3), (7,1), (7,2).
            foreach (DataRow dr in entityData.Tables[0].Rows)
            {
                if (flag || dr["STARTTIME"].ToString() == "")
                {
                    dr.BeginEdit();
                    dr["PARENTNO"] = parentNo;
                    dr["CHILDNO"] = j;
                    dr["OCCURDATE"] = currentDateTime;
                    dr["INVALIDMARK"] = 0;
                    dr.EndEdit();
                    j++;
                    flag = false;
                }
                else
                {
                    parentNo++;
                    j = 1;
                    dr.BeginEdit();
                    dr["PARENTNO"] = parentNo;
                    dr["CHILDNO"] = j;
                    dr["OCCURDATE"] = currentDateTime;
                    dr["INVALIDMARK"] = 0;
                    dr.EndEdit();
                    flag = false;
                    j++;
                }

                // CHILDNO was just set from j, so "1" marks a group head. Only heads are copied
                // into the table passed to the attached-order builders.
                if (dr["CHILDNO"].ToString() == "1")
                {
                    table.ImportRow(dr);
                }
            }
            // Frequency and usage are carried from each group's CHILDNO 1 drug row onto the
            // group's other drug rows. Sorting by PARENTNO then CHILDNO puts the CHILDNO 1 row
            // first, so it sets these values before the later rows are overwritten. Select returns
            // the table's own rows, so the edits land in entityData. Only rows of type "药品费",
            // "中草药" or "自备药品" take part.
            string mainFreqID = string.Empty;
            string mainUsage = string.Empty;
            // 自动带出主药的频次，用法到医嘱下面的药品明细
            foreach (DataRow dr in entityData.Tables[0].Select("", "PARENTNO,CHILDNO"))
            {
                if (dr["MEDORDTYPE"].ToString() == "药品费" || dr["MEDORDTYPE"].ToString() == "中草药" || dr["MEDORDTYPE"].ToString() == "自备药品")
                {
                    if (dr["CHILDNO"].ToString() == "1")
                    {
                        mainFreqID = dr["FREQID"].ToString();
                        mainUsage = dr["USAGEID"].ToString();
                    }
                    dr.BeginEdit();
                    dr["FREQID"] = mainFreqID;
                    dr["USAGEID"] = mainUsage;
                    dr.EndEdit();
                }
            }

            //如果是术语需要检查术语是否符合定义
            DoctorAdviceGlossaryDAO dagDAO = new DoctorAdviceGlossaryDAO(data);
            // A "医嘱术语" row whose MEDORD text returns no rows from FindByGlossary gets an empty
            // ITEMNO. Rows that are found keep their item number.
            foreach (DataRow dr in entityData.Tables[0].Rows)
            {
                if (dr["MEDORDTYPE"].ToString() == "医嘱术语")
                {
                    DataSet ds = dagDAO.FindByGlossary(dr["MEDORD"].ToString());
                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        dr.BeginEdit();
                        dr["ITEMNO"] = "";
                        dr.EndEdit();
                    }
                }
            }
            //自动添加附加医嘱
            TempAttMedOrdDAO dimodDAO = new TempAttMedOrdDAO(data);
            // The "是否启用新自动附属医嘱" setting chooses the builder: "1" uses AddAutoMedOrdNew, "0" uses
            // AddAutoMedOrd, and any other value inserts no attached orders. Attached orders are
            // inserted before the main orders, both inside the caller's transaction.
            if (SystemInfo.SystemConfigs["是否启用新自动附属医嘱"].DefaultValue == "1")
            {
                dimodDAO.insertEntity(AddAutoMedOrdNew(table, inHosOfficeID, data));
            }
            else if (SystemInfo.SystemConfigs["是否启用新自动附属医嘱"].DefaultValue == "0")
            {
                dimodDAO.insertEntity(AddAutoMedOrd(table, data));
            }

            // This saves every main row with the group numbers, timestamps, carried frequency and
            // usage, and cleared item numbers set above.
            dao.insertEntity(entityData);
        }

        /// <summary>
        /// 增加附加医嘱
        /// </summary>
        /// <param name="table">主医嘱源对象</param>
        /// <returns>附加医嘱集合</returns>
        private DataSet AddAutoMedOrdNew(DataTable table, string inHosOfficeID, IDataAccess data)
        {
            // For each head in table, this builds one attached row per template row found for the
            // head's EXECOFFICENAME and USAGEID. Nothing is saved here; the caller inserts the
            // returned set.
            DataSet autoDS = new DataSet();
            AutoMedOrdNewDAO autoMedOrdDAO = new AutoMedOrdNewDAO(data);
            TempAttMedOrdData result = new TempAttMedOrdData();
            DateTime now = DateTime.Now;

            foreach (DataRow rowData in table.Rows)
            {
                // Rows imported from deleted rows keep the Deleted state, and reading their
                // current values would throw. updateEntity passes such rows, so RejectChanges
                // restores their original values before the fields below are read.
                if (rowData.RowState == DataRowState.Deleted) //处理状态已经为删除状态的
                {
                    rowData.RejectChanges();
                }
                //加载该医嘱的附属医嘱
                autoDS = autoMedOrdDAO.FindAll(rowData["EXECOFFICENAME"].ToString(), rowData["USAGEID"].ToString());
                // A head with no matching templates adds no attached rows and is skipped.
                if (autoDS.Tables[0].Rows.Count <= 0)
                {
                    continue;
                }

                TempAttMedOrdDAO tempAttMedOrdDAO = new TempAttMedOrdDAO(data);
                // Numbering continues from the highest ATTACHNO already stored for this patient,
                // admission mark and PARENTNO. The counter is raised before each use, so the first
                // new row gets that maximum plus one.
                int attachno = tempAttMedOrdDAO.GetMaxAttachNo(rowData["INHOSID"].ToString(), Convert.ToInt32(rowData["CURRENTINHOSMARK"]), Convert.ToInt32(rowData["PARENTNO"]));
                //频次
                PerfromFreqDAO perfromFreqDAO = new PerfromFreqDAO(data);
                DataSet perfromFreqDS = perfromFreqDAO.FindByFreqID(rowData["FREQID"].ToString());
                // times is the TIMES value of the head's frequency record, or 1 when FREQID finds
                // no record. It scales both the amount and the total of every attached row for
                // this head.
                int times = 1;
                if (perfromFreqDS.Tables[0].Rows.Count > 0)
                {
                    times = Convert.ToInt32(perfromFreqDS.Tables[0].Rows[0]["TIMES"]);
                }
                //循环增加附加医嘱
                foreach (DataRow rowAuto in autoDS.Tables[0].Rows)
                {
                    // Name, unit and price come from a lookup by the template's ITEMNO. "护理项目"
                    // templates use the summary item record and types containing "医材" use the
                    // material record. Any other type throws, and so does a missing lookup record;
                    // either aborts the whole save through the caller's rollback.
                    string unit = "";   //用药途径
                    string medord = "";//名称
                    double unitPrice = 0.0;//价格

                    //通过ItemNo 查询子医嘱名称等数据
                    if (rowAuto["MEDORDTYPE"].ToString() == "护理项目")
                    {
                        SummaryInfoDAO summaryInfoDAO = new SummaryInfoDAO(data);
                        DataSet ds = summaryInfoDAO.Get_SummaryInfoByItemNo(rowAuto["ITEMNO"].ToString());
                        if (ds.Tables[0].Rows.Count == 0)
                        {
                            throw new LogonException("附属医嘱维护错误!没有项目代码是[" + rowAuto["ITEMNO"].ToString() + "]的护理项目");
                        }

                        medord = ds.Tables[0].Rows[0]["CHARGEITEM"].ToString();
                        unit = ds.Tables[0].Rows[0]["UNIT"].ToString();
                        unitPrice = Convert.ToDouble(ds.Tables[0].Rows[0]["UNITPRICE"]);
                    }
                    else if (rowAuto["MEDORDTYPE"].ToString().IndexOf("医材") >= 0)//医材费
                    {
                        CodexChildDAO codexChildDAO = new CodexChildDAO(data);
                        DataSet ds = codexChildDAO.FindAllByLeechdomID(rowAuto["ITEMNO"].ToString());
                        if (ds.Tables[0].Rows.Count == 0)
                        {
                            throw new LogonException("附属医嘱维护错误!没有项目代码是[" + rowAuto["ITEMNO"].ToString() + "]的医材费");
                        }

                        medord = ds.Tables[0].Rows[0]["LEECHDOMNAME"].ToString();
                        unit = ds.Tables[0].Rows[0]["DOSAGEUNIT"].ToString();
                        unitPrice = Convert.ToDouble(ds.Tables[0].Rows[0]["RETAILPRICE"]);
                    }
                    else
                    {
                        throw new LogonException("医嘱类型错误!医嘱类型不能是[" + rowAuto["MEDORDTYPE"].ToString() + "]");
                    }

                    DataRow row = result.Tables[0].NewRow();
                    row.BeginEdit();
                    // Example: template AMOUNT 2, times 3 and unit price 1.5 give AMOUNT 6 and
                    // PAYSUM 1.5 × 2 × 3 = 9.
                    row["AMOUNT"] = (Convert.ToInt32(rowAuto["AMOUNT"])) * times;
                    row["ATTACHNO"] = ++attachno;
                    row["CURRENTINHOSMARK"] = rowData["CURRENTINHOSMARK"];
                    row["DIAGNOSEID"] = rowData["DIAGNOSEID"];
                    row["DOSEUNIT"] = unit;
                    // A template execution office of "全院" is replaced by the inHosOfficeID
                    // argument. Otherwise the template's ISEXEOFFICE value is used.
                    if (rowAuto["EXECOFFICE"].ToString().Trim() == "全院")
                    {
                        row["EXECOFFICEID"] = inHosOfficeID;
                    }
                    else
                    {
                        row["EXECOFFICEID"] = rowAuto["ISEXEOFFICE"];
                    }
                    row["EXECTIMES"] = 0;
                    row["INHOSID"] = rowData["INHOSID"];
                    row["ITEMNO"] = rowAuto["ITEMNO"];
                    row["MEDORD"] = medord;
                    row["MEDORDTYPE"] = rowAuto["MEDORDTYPE"];
                    row["OCCURDATE"] = now;
                    row["OPERATORID"] = rowData["OPERATORID"];
                    // The attached row shares its head's PARENTNO. Later lookups and deletes use
                    // that value, together with the patient, to find a group's attached orders.
                    row["PARENTNO"] = rowData["PARENTNO"];
                    row["PAYSUM"] = unitPrice * Convert.ToInt32(rowAuto["AMOUNT"]) * times;
                    row["UNITPRICE"] = unitPrice;
                    row["INVALIDMARK"] = 0;
                    // ISAPPLICATION is set only when the stored flag is "-1" or "0". Any other
                    // value leaves the column at the new row's default.
                    if (isapplication == "-1")
                    {
                        row["ISAPPLICATION"] = -1;
                    }
                    if (isapplication == "0")
                    {
                        row["ISAPPLICATION"] = 0;
                    }

                    row.EndEdit();
                    result.Tables[0].Rows.Add(row);
                }
            }

            return result;
        }

        /// <summary>
        /// 增加附加医嘱
        /// </summary>
        /// <param name="table">主医嘱源对象</param>
        /// <returns>附加医嘱集合</returns>
        private DataSet AddAutoMedOrd(DataTable table, IDataAccess data)
        {
            // This builds rows of the same shape as AddAutoMedOrdNew, but it picks the template by
            // matching the head's type, item number, name, frequency, usage and ChildRen column.
            // The input table must therefore contain a ChildRen column.
            DataSet autoDS;
            AutoMedOrdMasterDAO masterDAO = new AutoMedOrdMasterDAO(data);
            TempAttMedOrdData result = new TempAttMedOrdData();
            DateTime now = DateTime.Now;

            foreach (DataRow rowData in table.Rows)
            {
                if (rowData.RowState == DataRowState.Deleted) //处理状态已经为删除状态的
                {
                    rowData.RejectChanges();
                }
                // An empty ID means no template matched, so this head gets no attached orders.
                string ID = masterDAO.FindAutoMedOrdID(rowData["MEDORDTYPE"], rowData["ITEMNO"], rowData["MEDORD"], rowData["FREQID"], rowData["USAGEID"], rowData["ChildRen"]);
                if (ID == "")
                {
                    continue;
                }

                // The matched template's detail rows are the ones copied into attached rows, one
                // row each.
                AutoMedOrdDetailDAO detailDAO = new AutoMedOrdDetailDAO(data);
                autoDS = detailDAO.FindByAutoMedOrdID(ID);

                TempAttMedOrdDAO tempAttMedOrdDAO = new TempAttMedOrdDAO(data);
                int attachno = tempAttMedOrdDAO.GetMaxAttachNo(rowData["INHOSID"].ToString(), Convert.ToInt32(rowData["CURRENTINHOSMARK"]), Convert.ToInt32(rowData["PARENTNO"]));
                //频次
                PerfromFreqDAO perfromFreqDAO = new PerfromFreqDAO(data);
                DataSet perfromFreqDS = perfromFreqDAO.FindByFreqID(rowData["FREQID"].ToString());
                int times = 1;
                if (perfromFreqDS.Tables[0].Rows.Count > 0)
                {
                    times = Convert.ToInt32(perfromFreqDS.Tables[0].Rows[0]["TIMES"]);
                }
                //循环增加附加医嘱
                foreach (DataRow rowAuto in autoDS.Tables[0].Rows)
                {
                    string unit = "";   //用药途径
                    string medord = "";//名称
                    double unitPrice = 0.0;//价格

                    //通过ItemNo 查询子医嘱名称等数据
                    if (rowAuto["MEDORDTYPE"].ToString() == "护理项目")
                    {
                        SummaryInfoDAO summaryInfoDAO = new SummaryInfoDAO(data);
                        DataSet ds = summaryInfoDAO.Get_SummaryInfoByItemNo(rowAuto["ITEMNO"].ToString());
                        if (ds.Tables[0].Rows.Count == 0)
                        {
                            throw new LogonException("附属医嘱维护错误!没有项目代码是[" + rowAuto["ITEMNO"].ToString() + "]的护理项目");
                        }

                        medord = ds.Tables[0].Rows[0]["CHARGEITEM"].ToString();
                        unit = ds.Tables[0].Rows[0]["UNIT"].ToString();
                        unitPrice = Convert.ToDouble(ds.Tables[0].Rows[0]["UNITPRICE"]);
                    }
                    else if (rowAuto["MEDORDTYPE"].ToString() == "医材费")
                    {
                        // Here only the exact type "医材费" is accepted, whereas AddAutoMedOrdNew
                        // accepts any type containing "医材". Any other type throws below.
                        CodexChildDAO codexChildDAO = new CodexChildDAO(data);
                        DataSet ds = codexChildDAO.FindAllByLeechdomID(rowAuto["ITEMNO"].ToString());
                        if (ds.Tables[0].Rows.Count == 0)
                        {
                            throw new LogonException("附属医嘱维护错误!没有项目代码是[" + rowAuto["ITEMNO"].ToString() + "]的医材费");
                        }

                        medord = ds.Tables[0].Rows[0]["LEECHDOMNAME"].ToString();
                        unit = ds.Tables[0].Rows[0]["DOSAGEUNIT"].ToString();
                        unitPrice = Convert.ToDouble(ds.Tables[0].Rows[0]["RETAILPRICE"]);
                    }
                    else
                    {
                        throw new LogonException("医嘱类型错误!医嘱类型不能是[" + rowAuto["MEDORDTYPE"].ToString() + "]");
                    }

                    DataRow row = result.Tables[0].NewRow();
                    row.BeginEdit();
                    // The amount and total are scaled by times exactly as in AddAutoMedOrdNew.
                    row["AMOUNT"] = (Convert.ToInt32(rowAuto["AMOUNT"])) * times;
                    row["ATTACHNO"] = ++attachno;
                    row["CURRENTINHOSMARK"] = rowData["CURRENTINHOSMARK"];
                    row["DIAGNOSEID"] = rowData["DIAGNOSEID"];
                    row["DOSEUNIT"] = unit;
                    // The execution office is copied from the detail row as it is, with no "全院"
                    // substitution.
                    row["EXECOFFICEID"] = rowAuto["EXECOFFICEID"];
                    row["EXECTIMES"] = 0;
                    row["INHOSID"] = rowData["INHOSID"];
                    row["ITEMNO"] = rowAuto["ITEMNO"];
                    row["MEDORD"] = medord;
                    row["MEDORDTYPE"] = rowAuto["MEDORDTYPE"];
                    row["OCCURDATE"] = now;
                    row["OPERATORID"] = rowData["OPERATORID"];
                    row["PARENTNO"] = rowData["PARENTNO"];
                    row["PAYSUM"] = unitPrice * Convert.ToInt32(rowAuto["AMOUNT"]) * times;
                    row["UNITPRICE"] = unitPrice;
                    row["INVALIDMARK"] = 0;
                    if (isapplication == "-1")
                    {
                        row["ISAPPLICATION"] = -1;
                    }
                    if (isapplication == "0")
                    {
                        row["ISAPPLICATION"] = 0;
                    }
                    row.EndEdit();
                    result.Tables[0].Rows.Add(row);
                }
            }

            return result;
        }
        /// <summary>
        /// 修改临时医嘱
        /// </summary>
        public void updateEntity(DataSet entityData, string inHosOfficeID, int officestatus)
        {
            // This applies an edited set by row state. Modified rows are copied for reinsertion.
            // Deleted rows trigger updates to linked check, surgery and attached records. Then the
            // originally loaded rows are deleted and the copies inserted, all in one transaction.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {

                TempAttMedOrdDAO dimodDAO = new TempAttMedOrdDAO(data);
                TempMedOrdData attTable = new TempMedOrdData();//保存的医嘱表
                TempMedOrdData attTable1 = new TempMedOrdData();//获取自动维护的医嘱
                ECheckRequisitionReportDAO ereportDAO = new ECheckRequisitionReportDAO(data);
                OperationApplicationDAO operapplyDAO = new OperationApplicationDAO(data);
                CheckListsDAO checkListsDAO = new CheckListsDAO(data);
                // This collects the heads of deleted groups whose PARENTNO still appears on a
                // current row. These are the heads whose attached orders get rebuilt.
                DataTable dtDeleteAttMedOrd = entityData.Tables[0].Clone();
                #region 删除临时医嘱
                TempMedOrdDAO TempMedOrdDAO = new TempMedOrdDAO(data);
                // intparentno is seeded from the first Modified or Deleted row. Deleted rows must
                // be read through DataRowVersion.Original, because their current version cannot be
                // accessed.
                int intparentno = 0;

                //获取父医嘱号
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    if (dr.RowState == DataRowState.Modified)
                    {
                        intparentno = Convert.ToInt32(TempMedOrdDAO.FindTempMedOrdParentNo(dr["INHOSID"].ToString().Trim(), dr["CURRENTINHOSMARK"].ToString().Trim()));
                        break;
                    }
                    if (dr.RowState == DataRowState.Deleted)
                    {
                        intparentno = Convert.ToInt32(TempMedOrdDAO.FindTempMedOrdParentNo(dr["INHOSID", DataRowVersion.Original].ToString().Trim(), dr["CURRENTINHOSMARK", DataRowVersion.Original].ToString().Trim()));
                        break;
                    }
                }

                foreach (DataRow dr in entityData.Tables[0].Rows)
                {

                    //通过状态可以判断出是做相应操作

                    if (dr.RowState == DataRowState.Modified)
                    {
                        // Each row with a negative PARENTNO gets the next number above the seed,
                        // one number per row. For example, with a seed of 8, two such rows get 9
                        // and 10.
                        if (Convert.ToInt32(dr["PARENTNO"]) < 0)
                        {
                            intparentno++;
                            dr.BeginEdit();
                            dr["PARENTNO"] = intparentno;
                            dr.EndEdit();
                        }

                        // The copy keeps the new values. It has to be made now, because
                        // RejectChanges below puts entityData back to its original values.
                        attTable.Tables[0].ImportRow(dr);
                    }

                    if (dr.RowState == DataRowState.Deleted)
                    {
                        // For deleted "检查化验" orders, the request form setting decides the
                        // follow-up: "1" deletes the check information, "2" updates the check list
                        // state, and other values do neither.
                        if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["住院检查检验申请单格式"].DefaultValue.Trim() == "1")
                        {
                            if (dr["MEDORDTYPE", DataRowVersion.Original].ToString() == "检查化验")
                            {
                                ereportDAO.DeleteCheckInfo(dr["PARENTNO", DataRowVersion.Original].ToString(), dr["CHILDNO", DataRowVersion.Original].ToString(), dr["INHOSID", DataRowVersion.Original].ToString(), Convert.ToInt32(dr["CURRENTINHOSMARK", DataRowVersion.Original]));
                            }
                        }
                        else if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["住院检查检验申请单格式"].DefaultValue.Trim() == "2")
                        {
                            if (dr["MEDORDTYPE", DataRowVersion.Original].ToString() == "检查化验")
                            {
                                checkListsDAO.UpdateApplyState(dr["INHOSID", DataRowVersion.Original].ToString(), dr["CURRENTINHOSMARK", DataRowVersion.Original].ToString(), dr["PARENTNO", DataRowVersion.Original].ToString(), dr["CHILDNO", DataRowVersion.Original].ToString());
                            }
                        }

                        if (dr["MEDORDTYPE", DataRowVersion.Original].ToString() == "手术医嘱")
                        {
                            operapplyDAO.UpdateExamSate(dr["INHOSID", DataRowVersion.Original].ToString(), dr["CURRENTINHOSMARK", DataRowVersion.Original].ToString(), dr["PARENTNO", DataRowVersion.Original].ToString(), dr["CHILDNO", DataRowVersion.Original].ToString());
                        }//手术标志改为0；手术申请单医嘱号置""

                        // Only a group head carries attached orders, so the remaining steps run
                        // once per deleted head.
                        if (dr["CHILDNO", DataRowVersion.Original].ToString() != "1")
                        {
                            continue;
                        }

                        DataSet dsC_TEMPATTMEDORD = dimodDAO.FindTempAttMedOrd(dr["INHOSID", DataRowVersion.Original].ToString(), Convert.ToInt32(dr["PARENTNO", DataRowVersion.Original]));
                        // The group's stored attached orders are deleted before any rebuild, so
                        // rebuilt rows do not add to the old ones.
                        dimodDAO.deleteEntity(dsC_TEMPATTMEDORD);
                        // Select with no state argument sees only current rows and skips Deleted
                        // ones. So this is true only when other rows of the group remain. Deleting
                        // just the head of a three-row group rebuilds its attached orders;
                        // deleting all three rows does not.
                        if (entityData.Tables[0].Select("PARENTNO=" + Convert.ToInt32(dr["PARENTNO", DataRowVersion.Original])).Length > 0)
                            dtDeleteAttMedOrd.ImportRow(dr);
                    }
                }

                // This undoes every edit in memory: deleted rows come back, modified rows return
                // to their loaded values, and added rows are removed. The delete below therefore
                // receives the rows as they were loaded.
                entityData.RejectChanges();

                TempMedOrdDAO dao = new TempMedOrdDAO(data);
                // Together with the insert of attTable below, this turns each edit into
                // delete-then-insert. The whole restored set is passed in, including rows that
                // were never edited.
                dao.deleteEntity(entityData);//先删除
                if (attTable.Tables[0].Rows.Count > 0)
                    isapplication = attTable.Tables[0].Rows[0]["ISAPPLICATION"].ToString().Trim();
                // Attached orders are rebuilt only when the edit also had modified rows, and only
                // for the heads collected in dtDeleteAttMedOrd. The setting chooses the builder
                // exactly as on insert.
                if (SystemInfo.SystemConfigs["是否启用新自动附属医嘱"].DefaultValue == "1")
                {
                    if (attTable.Tables[0].Rows.Count > 0)
                    {
                        //自动添加附加医嘱
                        dimodDAO.insertEntity(AddAutoMedOrdNew(dtDeleteAttMedOrd, inHosOfficeID, data));
                    }
                }
                else if (SystemInfo.SystemConfigs["是否启用新自动附属医嘱"].DefaultValue == "0")
                {
                    if (attTable.Tables[0].Rows.Count > 0)
                    {
                        //自动添加附加医嘱
                        dimodDAO.insertEntity(AddAutoMedOrd(dtDeleteAttMedOrd, data));
                    }
                }
                dao.insertEntity(attTable);//后增加
                #endregion

                // The patient is read from the first restored row, so entityData must still hold
                // at least one row after RejectChanges.
                string inhosid = entityData.Tables[0].Rows[0]["INHOSID"].ToString();

                // This reloads the patient's stored non-executed orders and reapplies the same
                // frequency and usage carry-over and glossary check as insertEntityTempMedOrd, so
                // reinserted rows get them too.
                DataSet ds = dao.GetNonExecTempMedOrd(inhosid, officestatus);

                if (ds.Tables[0].Rows.Count > 0)
                {
                    // 自动带出主药的频次，用法到医嘱下面的药品明细
                    string freqId = string.Empty;
                    string usageId = string.Empty;
                    foreach (DataRow dr in ds.Tables[0].Select("", "PARENTNO,CHILDNO"))
                    {
                        if (dr["MEDORDTYPE"].ToString() == "药品费" || dr["MEDORDTYPE"].ToString() == "中草药" || dr["MEDORDTYPE"].ToString() == "自备药品")
                        {
                            if (dr["CHILDNO"].ToString() == "1")
                            {
                                freqId = dr["FREQID"].ToString();
                                usageId = dr["USAGEID"].ToString();
                            }
                            dr.BeginEdit();
                            dr["FREQID"] = freqId;
                            dr["USAGEID"] = usageId;
                            dr.EndEdit();
                        }
                    }
                    DoctorAdviceGlossaryDAO dagDAO = new DoctorAdviceGlossaryDAO(data);
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        if (dr["MEDORDTYPE"].ToString() == "医嘱术语")
                        {
                            DataSet ds1 = dagDAO.FindByGlossary(dr["MEDORD"].ToString());
                            if (ds1.Tables[0].Rows.Count == 0)
                            {
                                dr.BeginEdit();
                                dr["ITEMNO"] = "";
                                dr.EndEdit();
                            }
                        }
                    }

                    // GetChanges returns null when neither step changed a value, and the update
                    // call is then skipped.
                    if (ds.GetChanges() != null)
                        dao.updateEntity(ds);
                }
                tran.Commit();
            }
            catch (Exception e)
            {
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {

                // The DAO delete runs in its own transaction here. Unlike updateEntity, it does
                // not touch linked check, surgery or attached records.
                TempMedOrdDAO dao = new TempMedOrdDAO(data);
                dao.deleteEntity(entityData);

                tran.Commit();

            }
            catch (Exception e)
            {
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }

        }
        #endregion

        #region 主键查找/集合查找
        /// <summary>
        /// 根据主键获取信息；
        /// </summary>
        /// <param name="strKeyValue">" INHOSID = '" + System.Convert.ToString(e.KeyValues[0].Value) + "'"+" and WORKDATE = to_date('" + System.Convert.ToString(e.KeyValues[1].Value) +"','yyyy-MM-dd hh24:mi:ss')"+ "and WORKKIND = '" + System.Convert.ToString(e.KeyValues[2].Value) + "'";</param>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Lookups like this one open a connection without a transaction, pass the arguments
            // straight to TempMedOrdDAO, and rewrap any failure as a LogonException. finally still
            // closes the connection after the return.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                TempMedOrdDAO dao = new TempMedOrdDAO(data);
                DataSet entityData = dao.FindByPrimaryKey(strKeyValue);
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        ///  根据一个主键ArrayList集合得到一个值集
        /// </summary>
        /// <param name="KeyValue">主键ArrayList集合</param>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // This works like the overload above, but the key values arrive as a list.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                TempMedOrdDAO dao = new TempMedOrdDAO(data);
                DataSet ds = dao.FindByPrimaryKey(KeyValue);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 设置药品金额
        /// </summary>
        /// <param name="entityData"></param>
        public DataSet SetTempMedOrdPrice(DataSet entityData)
        {
            // This checks stock for drug rows and brings their prices in line with the pharmacy's
            // retail price. It runs on an open connection without a transaction.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                // table is the same instance as entityData, not a copy, so the caller's set is
                // edited in place and then returned.
                DataSet table = entityData;
                CodexChildDAO codexChildDAO = new CodexChildDAO(data);
                TempMedOrdDAO tempMedOrdDAO = new TempMedOrdDAO(data);

                foreach (DataRow rowData in table.Tables[0].Rows)
                {
                    // Only "药品费" and "中草药" rows are checked; rows of other types pass through
                    // unchanged.
                    if (rowData["MEDORDTYPE"].ToString() == "药品费" || rowData["MEDORDTYPE"].ToString() == "中草药")
                    {
                        // Stock is looked up by the row's execution office and item number. A
                        // missing record throws, as does a requested AMOUNT above the stock AMOUNT
                        // or a stock AMOUNT below AMOUNTLOWERLIMIT. Because the save runs after
                        // the loop, a throw leaves earlier rows' price edits unsaved.
                        DataSet ds = codexChildDAO.FindPharmacyLeechdom(rowData["EXECOFFICEID"].ToString().Trim(), rowData["ITEMNO"].ToString().Trim());
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            if (Convert.ToDecimal(rowData["AMOUNT"]) > Convert.ToDecimal(ds.Tables[0].Rows[0]["AMOUNT"]))
                            {
                                string errInfo = rowData["MEDORD"].ToString() + "执行失败，当前库存为" + ds.Tables[0].Rows[0]["AMOUNT"].ToString() + rowData["UNIT"].ToString() + ",库存不足！";
                                throw new LogonException(errInfo);
                            }
                            if (Convert.ToDecimal(ds.Tables[0].Rows[0]["AMOUNT"]) < Convert.ToDecimal(ds.Tables[0].Rows[0]["AMOUNTLOWERLIMIT"]))
                            {
                                string errInfo = rowData["MEDORD"].ToString() + "执行失败，当前库存已小于库存下限，请联系药房！";
                                throw new LogonException(errInfo);
                            }
                        }
                        else
                        {
                            string errInfo = rowData["MEDORD"].ToString() + "执行失败，库存不足！";

                            throw new LogonException(errInfo);
                        }

                        //设置药品金额
                        decimal i = Convert.ToDecimal(ds.Tables[0].Rows[0]["RETAILPRICE"]);

                        // A row is rewritten only when its price differs, so GetChanges stays null
                        // when every price already matches. PAYSUM multiplies price, AMOUNT and
                        // DOSECOUNT, for example 2.5 × 4 × 3 = 30.
                        if (Convert.ToDecimal(rowData["UNITPRICE"]) != i)
                        {
                            rowData.BeginEdit();
                            rowData["UNITPRICE"] = i;
                            rowData["PAYSUM"] = i * Convert.ToDecimal(rowData["AMOUNT"]) * Convert.ToDecimal(rowData["DOSECOUNT"]);
                            rowData.EndEdit();
                        }
                    }
                }

                if (table.GetChanges() != null)
                {
                    tempMedOrdDAO.updateEntity(table);
                    // AcceptChanges after the save marks the returned rows as unchanged, so the
                    // set handed back carries no pending changes.
                    table.AcceptChanges();
                }


                return table;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// The cast to TempMedOrdData throws if the DAO returns another DataSet type, and that
        /// error is rewrapped below like any other.
        /// </summary>
        public DataSet GetTempMedOrd(string InHosID, int IsApplication)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                TempMedOrdDAO dao = new TempMedOrdDAO(data);
                TempMedOrdData entityData = (TempMedOrdData)dao.GetTempMedOrd(InHosID, IsApplication);
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// This is the same pass-through as GetTempMedOrd, with the isAffirm value also given to
        /// the DAO.
        /// </summary>
        public DataSet GetTempMedOrdIsAffirm(string InHosID, int isAffirm, int IsApplication)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                TempMedOrdDAO dao = new TempMedOrdDAO(data);
                TempMedOrdData entityData = (TempMedOrdData)dao.GetTempMedOrdIsAffirm(InHosID, isAffirm, IsApplication);
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// The second argument goes to the DAO unchanged; updateEntity calls the same DAO method
        /// directly with its officestatus argument.
        /// </summary>
        public DataSet GetNonExecTempMedOrd(string InHosID, int IsApplication)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                TempMedOrdDAO dao = new TempMedOrdDAO(data);
                return dao.GetNonExecTempMedOrd(InHosID, IsApplication);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// This returns the DAO result directly, without adding attached orders.
        /// </summary>
        public DataSet GetNonExecTempMedOrdNotIsAffirm(string InHosID, int isAffirm, int IsApplication)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                TempMedOrdDAO dao = new TempMedOrdDAO(data);
                return dao.GetNonExecTempMedOrdNotIsAffirm(InHosID, isAffirm, IsApplication);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// This returns the non-executed main orders from the not-affirmed query, plus a second
        /// table holding the non-executed attached orders of the same groups.
        /// </summary>
        public DataSet GetNonExecTempMedOrd(string InHosID, int isAffirm, int IsApplication)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                TempMedOrdDAO dao = new TempMedOrdDAO(data);

                DataSet ds = dao.GetNonExecTempMedOrdNotIsAffirm(InHosID, isAffirm, IsApplication);
                //返回时,把附加医嘱一起返回

                TempAttMedOrdDAO attdao = new TempAttMedOrdDAO(data);
                DataTable dt = null;
                DataSet attds = attdao.FindNonExecTempAttMedOrd(InHosID);
                // Clone gives an empty table with the attached table's schema and name, and it
                // keeps that name once added to ds.
                dt = attds.Tables["C_TEMPATTMEDORD"].Clone();
                ArrayList arl = new ArrayList();
                // arl records each PARENTNO already handled, so a group with several main rows
                // imports its attached rows only once. Example: main rows with PARENTNO 4, 4, 7
                // import the attached rows of group 4, then those of group 7.
                for (int i = 0; i < ds.Tables["C_TEMPMEDORD"].Rows.Count; i++)
                {
                    if (arl.Contains(ds.Tables["C_TEMPMEDORD"].Rows[i]["PARENTNO"].ToString()))
                    {
                        continue;
                    }
                    // PARENTNO is converted to an integer to build a numeric filter expression
                    // over the attached rows.
                    DataRow[] rows = attds.Tables[0].Select("PARENTNO=" + Convert.ToInt32(ds.Tables["C_TEMPMEDORD"].Rows[i]["PARENTNO"].ToString()));
                    foreach (DataRow rowt in rows)
                    {
                        dt.ImportRow(rowt);
                    }
                    arl.Add(ds.Tables["C_TEMPMEDORD"].Rows[i]["PARENTNO"].ToString());
                }
                ds.Tables.Add(dt);


                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// This runs the DAO update and returns its count. When the request form setting is "1" and
        /// the operator is a doctor, it also creates check request report rows for the "检查化验"
        /// orders, all in the same transaction.
        /// </summary>
        public int UpdateNotIsAffirmEntity(DataSet entityData, string OperatorID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {

                TempMedOrdDAO dao = new TempMedOrdDAO(data);
                int i = dao.UpdateNotIsAffirmEntity(entityData);
                //如果是医生,参数1为住院检查检验申请单使用
                if (SystemInfo.SystemConfigs["住院检查检验申请单格式"].DefaultValue == "1")
                {
                    //判断该用户是医生则执行，护士不执行
                    OperatorDAO operatorDAO = new OperatorDAO(data);
                    // The work kind text decides what happens: empty text throws, and text
                    // containing "医生" or "医师" counts as a doctor. Any other text skips report
                    // creation but still commits the update.
                    string s = operatorDAO.FindWorkKindByOperatorNO(OperatorID);
                    if (string.IsNullOrEmpty(s))
                    {
                        throw new LogonException("没有找到该操作员编号是[" + OperatorID + "]的人员信息!");
                    }

                    if (s.IndexOf("医生") >= 0 || s.IndexOf("医师") >= 0)
                    {
                        //判断医嘱类型含检查化验，通过助记符与医疗项目对照信息表得到项目类型
                        if (entityData.Tables[0].Select("MEDORDTYPE='检查化验'").Length > 0)
                        {

                            ECheckRequisitionReportDAO ecrrDAO = new ECheckRequisitionReportDAO(data);

                            ECheckRequisitionReportData ecrrData = new ECheckRequisitionReportData();
                            #region 检查报告单记录
                            // Report rows are created only when FindCheckViewReport returns at
                            // least one row for the first row's patient.
                            DataSet ds1 = ecrrDAO.FindCheckViewReport(entityData.Tables[0].Rows[0]["INHOSID"].ToString().Trim());
                            if (ds1.Tables[0].Rows.Count > 0)
                            {
                                // Id, in_time and num carry over between loop passes. A row with a
                                // STARTTIME takes a new bill number from GetMaxNo and sets
                                // in_time. A row without one reuses the previous Id and in_time
                                // and raises num by one. Example: start times t1, empty, empty
                                // give one bill number with DETAILACCOUNTID 1, 2 and 3.
                                string Id = "";
                                string in_time = "";
                                int num = 1;
                                foreach (DataRow dr in entityData.Tables[0].Rows)
                                {
                                    if (dr["MEDORDTYPE"].ToString() != "检查化验")
                                    {
                                        continue;
                                    }
                                    string Itemno = dr["ITEMNO"].ToString();
                                    DataSet dschecktype = ecrrDAO.FindCheckitem(Itemno);
                                    if (dschecktype.Tables[0].Rows.Count > 0)
                                    {
                                        DataRow drst = dschecktype.Tables[0].Rows[0];
                                        string id = drst["CHECKITEMID"].ToString();
                                        // An item with no mapped CHECKITEMID produces no report
                                        // row and leaves Id and num unchanged.
                                        if (string.IsNullOrEmpty(id))
                                        {
                                            continue;
                                        }
                                        DataRow rowData = ecrrData.Tables[0].NewRow();

                                        rowData.BeginEdit();

                                        if (dr["STARTTIME"].ToString() != "")
                                        {
                                            Id = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("E_CHECKREQUISITIONREPORT");
                                        }
                                        else
                                        {
                                            num = num + 1;
                                        }
                                        // The bill number is left-padded with zeros to ten
                                        // characters, so 123 becomes 0000000123.
                                        rowData["BILLID"] = Id.ToString().PadLeft(10, '0');
                                        rowData["DETAILACCOUNTID"] = num.ToString();
                                        rowData["CHECKTYPE"] = drst["CHECKITEMTYPE"];
                                        // The folder uses today's year and the month number
                                        // without padding, so month 3 gives a folder ending in
                                        // \3\.
                                        rowData["FILEPATH"] = "\\EHR\\CHECK" + System.DateTime.Today.Year.ToString().Trim() + "\\" + System.DateTime.Today.Month.ToString().Trim() + "\\";
                                        // The file name is the padded bill number followed by the
                                        // patient ID, PARENTNO and check item name, with no
                                        // separators.
                                        rowData["FILENAME"] = Id.ToString().PadLeft(10, '0') + dr["INHOSID"].ToString().Trim() + dr["PARENTNO"].ToString().Trim() + drst["CHECKITEMNAME"].ToString().Trim();
                                        rowData["FROMTYPE"] = "住院";
                                        rowData["AMOUNT"] = 1;
                                        rowData["REQUISITIONDOCTORID"] = OperatorID;
                                        rowData["REQUISITIONTIME"] = DateTime.Now;
                                        rowData["CHECKFLAG"] = -1;
                                        rowData["CHARGEFLAG"] = 0;
                                        rowData["MEDORDPARENTNO"] = dr["PARENTNO"];
                                        rowData["MEDORDCHILDNO"] = dr["CHILDNO"];
                                        if (dr["STARTTIME"].ToString() != "")
                                        {
                                            in_time = dr["STARTTIME"].ToString();
                                            rowData["MEDORDDATE"] = dr["STARTTIME"]; //医嘱时间使用获取开始时间
                                        }
                                        else
                                        {
                                            // When no earlier row had a start time, MEDORDDATE
                                            // falls back to "1900-1-1".
                                            if (in_time == "")
                                                in_time = "1900-1-1";
                                            rowData["MEDORDDATE"] = in_time; //医嘱时间使用获取开始时间
                                        }
                                        rowData["CHECKITEMNAME"] = drst["CHECKITEMNAME"];
                                        rowData["CHECKITEMID"] = id;
                                        rowData["CHECKITEM"] = drst["CHECKITEM"];
                                        rowData["EXECOFFICEID"] = dr["EXECOFFICEID"];
                                        rowData["SUMMARY"] = "未打印";
                                        rowData["CURRENTINHOSMARK"] = dr["CURRENTINHOSMARK"];
                                        rowData["INHOSID"] = dr["INHOSID"];
                                        rowData["SUMMARYITEMID"] = dr["ITEMNO"];
                                        rowData["DIAGNOSEID"] = dr["DIAGNOSEID"];
                                        rowData.EndEdit();
                                        ecrrData.Tables[0].Rows.Add(rowData);
                                    }
                                }
                                // All built report rows are inserted once, after the loop, inside
                                // the same transaction as the order update.
                                ecrrDAO.insertEntity(ecrrData);
                            }
                            #endregion
                        }
                    }

                }
                //如果是护士,参数2为住院检查检验申请单使用
                else if (SystemInfo.SystemConfigs["住院检查检验申请单格式"].DefaultValue == "2")
                {

                }
                tran.Commit();
                return i;
            }
            catch (Exception e)
            {
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据被指派的科室查询包含待确认的临时医嘱病人
        /// </summary>
        public DataSet GetNonExecTPatient(string officeid, int isAffirm)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                TempMedOrdDAO dao = new TempMedOrdDAO(data);

                // The office and isAffirm values go to the DAO unchanged.
                return dao.GetNonExecTPatient(officeid, isAffirm);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据住院号获取
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet FindAllByInHosID(string InHosID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                TempMedOrdDAO dao = new TempMedOrdDAO(data);

                // This returns whatever the DAO finds for the patient ID, through the same
                // open-call-close pattern.
                return dao.FindAllByInHosID(InHosID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 按科室查询临时静点卡
        /// </summary>
        /// <param name="strOfficeID"></param>
        /// <returns></returns>
        public DataSet FindAllVeinDroppingBillWithOffice(string strOfficeID, string strType, string strStartTime, string strEndTime)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                TempMedOrdDAO dao = new TempMedOrdDAO(data);

                // The office, type and time range strings go to the DAO unchanged, with no parsing
                // here.
                return dao.FindAllVeinDroppingBillWithOffice(strOfficeID, strType, strStartTime, strEndTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 按病人查询临时静点卡
        /// </summary>
        /// <param name="strInhosID"></param>
        /// <returns></returns>
        public DataSet FindAllVeinDroppingBillWithInHosID(string strInhosID, string strType, string strStartTime, string strEndTime)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                TempMedOrdDAO dao = new TempMedOrdDAO(data);

                // This is the same as the office query above, keyed by patient ID instead.
                return dao.FindAllVeinDroppingBillWithInHosID(strInhosID, strType, strStartTime, strEndTime);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        /// <summary>
        /// 根据医嘱类型和医嘱号和选中的医嘱名查找
        /// </summary>
        public DataSet FindByIDMarkParentNo(string inhosID, int currentinhosMark, int parentNo)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                TempMedOrdDAO dao = new TempMedOrdDAO(data);
                // Patient ID, admission mark and PARENTNO are the same three values that identify
                // an order group elsewhere in this class.
                DataSet entityData = dao.FindByIDMarkParentNo(inhosID, currentinhosMark, parentNo);
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        public DataSet FindOperationApplication(string OfficeId, string OperatorID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                TempMedOrdDAO dao = new TempMedOrdDAO(data);
                // Office and operator go to the DAO unchanged.
                DataSet entityData = dao.FindOperationApplication(OfficeId, OperatorID);
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        ///  更新临时医嘱打印状态.
        /// </summary>
        /// <param name="INHOSID"></param>
        /// <param name="CURRENTINHOSMARK"></param>
        /// <param name="PARENTNO"></param>
        /// <param name="CHILDNO"></param>
        /// <returns></returns>
        public int UpdateAppStatus(string INHOSID, int CURRENTINHOSMARK, int PARENTNO, int CHILDNO)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                TempMedOrdDAO dao = new TempMedOrdDAO(data);
                // This runs outside a transaction and returns the DAO's result as is.
                return dao.UpdateAppStatus(INHOSID, CURRENTINHOSMARK, PARENTNO, CHILDNO);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Voids main orders, attached orders, operation and check requests, and execution records
        /// on one open connection in one transaction.
        /// </summary>
        public void InvalidMedOrd(DataSet ds, string OperatorID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            // line is appended directly to the refusal message thrown when no row was marked void.
            string line = "原因";
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                TempMedOrdDAO dao = new TempMedOrdDAO(data);
                TempMedOrdExecDAO execdao = new TempMedOrdExecDAO(data);
                InHosLeechdomRecordDAO inHosLeechdomRecordDAO = new InHosLeechdomRecordDAO(data);
                InHosChargeDetailDAO iChargeDetailDAO = new InHosChargeDetailDAO(data);
                // execSets keeps each row's execution records, so they are voided only after every
                // row has passed the charge check and the main orders have been saved.
                ArrayList execSets = new ArrayList();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    DataSet ds1 = new DataSet();
                    DataSet ds2 = new DataSet();
                    string inHosNo = dr["INHOSID"].ToString();
                    int inhosMark = Convert.ToInt32(dr["CURRENTINHOSMARK"]);
                    int parentNo = Convert.ToInt32(dr["PARENTNO"]);
                    int childNo = Convert.ToInt32(dr["CHILDNO"]);
                    // Execution records are fetched by patient, admission mark and PARENTNO. An
                    // ISCHARGE of "1" or "3" on any of them throws, which rolls back every change
                    // made so far, including attached orders already saved.
                    DataSet nonexecds = execdao.FindExecInfoForInvalid(inHosNo, inhosMark, parentNo);
                    foreach (DataRow row in nonexecds.Tables[0].Rows)
                    {
                        if (row["ISCHARGE"].ToString() == "1")
                        {
                            throw new LogonException("该医嘱已经记账，不能作废。");
                        }
                        if (row["ISCHARGE"].ToString() == "3")
                        {
                            throw new LogonException("该医嘱已经确认记账，不能作废。");
                        }
                    }
                    execSets.Add(nonexecds);
                    // The mark, operator and time are set in memory here; dao.updateEntity saves
                    // them after the loop.
                    dr.BeginEdit();
                    dr["INVALIDMARK"] = 1;
                    dr["INVALIDOPERATOR"] = OperatorID;
                    dr["INVALIDTIME"] = DateTime.Now;
                    dr.EndEdit();
                    // Only group heads void attached orders, so each group's attached orders are
                    // handled once.
                    if (dr["CHILDNO"].ToString() != "1")
                    {
                        continue;
                    }


                    TempAttMedOrdDAO attMedOrdDAO = new TempAttMedOrdDAO(data);
                    DataSet dsAttMedOrd = new DataSet();
                    // Attached orders are found by patient and PARENTNO, and each is marked void
                    // by the same operator. They are saved right away inside the transaction, not
                    // together with the main rows.
                    dsAttMedOrd = attMedOrdDAO.FindAttMedOrdForInvalid(dr["INHOSID"].ToString(), Convert.ToInt32(dr["PARENTNO"]));
                    TempAttMedOrdExecDAO TempAttMedOrdExecDAO = new TempAttMedOrdExecDAO(data);
                    foreach (DataRow dr1 in dsAttMedOrd.Tables[0].Rows)
                    {
                        DataSet dsexecAttMedOrd = new DataSet();
                        DataSet dsChargeAtt = new DataSet();
                        DataSet dsInsertChargeAtt = new DataSet();
                        string itemNoAtt = dr1["INHOSID"].ToString();
                        int inhosMarkAtt = Convert.ToInt32(dr1["CURRENTINHOSMARK"]);
                        int parentNoAtt = Convert.ToInt32(dr1["PARENTNO"]);
                        int childNoAtt = Convert.ToInt32(dr1["ATTACHNO"]);
                        dsexecAttMedOrd = TempAttMedOrdExecDAO.FindAttExecInfoForInvalid(itemNoAtt, inhosMarkAtt, parentNoAtt, childNoAtt);

                        dr1.BeginEdit();
                        dr1["INVALIDMARK"] = 1;
                        dr1["INVALIDOPERATOR"] = OperatorID;
                        dr1["INVALIDTIME"] = DateTime.Now;
                        dr1.EndEdit();

                    }
                    if (dsAttMedOrd.GetChanges() != null)
                        attMedOrdDAO.updateEntity(dsAttMedOrd);
                }
                // Every row that reaches this point was marked, so flag is true whenever ds has at
                // least one row. An empty set throws the refusal message instead.
                bool flag = false;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    if (Convert.ToInt32(ds.Tables[0].Rows[i]["INVALIDMARK"].ToString()) == 1)
                    {
                        flag = true;
                    }
                }
                if (flag)
                {
                    dao.updateEntity(ds);
                    OperationApplicationDAO operapplydao = new OperationApplicationDAO(data);
                    // Select reads the current values, so the surgery and check updates cover
                    // every voided row of those types, whether or not it is a group head.
                    foreach (DataRow dr in ds.Tables[0].Select("MEDORDTYPE='手术医嘱'"))
                    {
                        operapplydao.UpdateExamSate(dr["INHOSID"].ToString(), dr["CURRENTINHOSMARK"].ToString(), dr["PARENTNO"].ToString(), dr["CHILDNO"].ToString());

                    }
                    // Check list states are updated only when the request form setting is "2".
                    if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["住院检查检验申请单格式"].DefaultValue.Trim() == "2")
                    {
                        CheckListsDAO checkListsDAO = new CheckListsDAO(data);
                        foreach (DataRow dr in ds.Tables[0].Select("MEDORDTYPE='检查化验'"))
                        {
                            checkListsDAO.UpdateApplyState(dr["INHOSID"].ToString(), dr["CURRENTINHOSMARK"].ToString(), dr["PARENTNO"].ToString(), dr["CHILDNO"].ToString());
                        }
                    }

                    // These are the execution records fetched in every pass of the loop above.
                    foreach (DataSet execds in execSets)
                    {
                        if (execds.Tables[0].Rows.Count > 0)
                        {
                            // Each collected execution record is marked void and saved, one
                            // fetched set at a time.
                            foreach (DataRow dr in execds.Tables[0].Rows)
                            {
                                dr.BeginEdit();
                                dr["INVALIDMARK"] = 1;
                                dr.EndEdit();
                            }

                            execdao.updateEntity(execds);

                        }
                    }
                }
                else
                {
                    throw new LogonException("该医嘱不符合作废条件！不能作废" + line);
                }
                tran.Commit();
            }
            catch (Exception e)
            {
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        public DataSet GetUnChargeMedord(string inHosID, int currentInHosMark, string type)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                TempMedOrdDAO dao = new TempMedOrdDAO(data);
                // The type string goes to the DAO unchanged.
                return dao.GetUnChargeMedord(inHosID, currentInHosMark, type);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }

        }
        /// <summary>
        /// 获取皮试药品信息
        /// </summary>
        /// <param name="INHOSID">住院号</param>
        /// <returns>返回皮试药品信息集合</returns>
        public DataSet GetSkinTestByInHos(string INHOSID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                TempMedOrdDAO dao = new TempMedOrdDAO(data);
                // This returns the DAO result for the patient ID directly.
                return dao.GetSkinTestByInHos(INHOSID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
    }
}
