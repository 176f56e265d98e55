/*
 * Implements the business layer for long-term medical orders. Most public methods open their own
 * connection from the data-access factory, hand the work to DAO objects built on that connection,
 * close it in a finally block, and rethrow any failure as LogonException. The writing methods that
 * begin a SingleTransaction commit or roll back all of their order rows, attached orders and
 * drug-record deletions together. insertEntity and updateEntity number order groups (PARENTNO) and
 * the members of each group (CHILDNO). They then pass each group's first row to AddAutoMedOrdNew
 * or AddAutoMedOrd, chosen by a system setting, to build attached orders that are saved in the
 * same transaction. The remaining methods mostly forward queries to the DAOs unchanged.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using IBusinessRules.His;
using Sylatro.Data;

namespace BusinessRules.His.Doctor
{
    /// <summary>
    ///	<含有更改后的长期医嘱业务逻辑组件/> 
    /// </summary>
    public class LongTermMedOrdRules
    {

        #region 构造函数

        /// <summary>
        ///	构造函数
        /// </summary>
        public LongTermMedOrdRules()
        {
        }
        #endregion


        #region 方法
        #region 激活条件筛选病人。
        /// <summary>
        /// 插入药品医嘱表
        /// </summary>
        /// <param name="entityData">要插入的数据集</param>
        public void insertEntity(DataSet entityData, string inHosOfficeID, string OperatorID)
        {
            // maxParentNo is seeded from the patient's stored group number and raised before its
            // first use, so the first new group gets the next number. maxChildNo starts at 1 and
            // restarts at 1 whenever a new group opens.
            int maxParentNo;
            int maxChildNo = 1;
            // One timestamp is captured as text for the whole save, so every new row gets the same
            // OCCURDATE and the first row can get the same default STARTTIME.
            string strOccurDate = DateTime.Now.ToString();

            // This one connection is shared by every DAO below and by the attached-order builders.
            // That sharing is what lets all of their reads and writes join the single transaction
            // begun on it.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            SingleTransaction tran = new SingleTransaction(data);

            // Open and Begin run before the try, so a failure in either reaches the caller
            // unwrapped, without the rollback and Close below.
            tran.Begin();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                EntityDAO.His.Common.OperatorDAO myOperator = new EntityDAO.His.Common.OperatorDAO(data);
                // langTable has the same columns but no rows. It collects only each group's first
                // row (CHILDNO 1), which is the input both attached-order builders expect.
                System.Data.DataTable langTable = entityData.Tables[0].Clone();

                // The patient and admission keys are read from the first row only, so every row in
                // the set is numbered as part of one admission. An empty table makes Rows[0]
                // throw, which ends in the catch with a rollback.
                maxParentNo = Convert.ToInt32(myLongTermDAO.FindLongTermMedOrdParentNo(entityData.Tables[0].Rows[0][EntityData.His.Doctor.LongTermMedOrdData.Entity.INHOSID].ToString().Trim(), entityData.Tables[0].Rows[0][EntityData.His.Doctor.LongTermMedOrdData.Entity.CURRENTINHOSMARK].ToString().Trim()));
                // The first row always opens the first group whatever its STARTTIME holds. Filling
                // an empty value here therefore only gives it a stored start time and does not
                // change the grouping.
                string childnostr = entityData.Tables[0].Rows[0]["STARTTIME"].ToString();
                if (childnostr == "")
                {
                    entityData.Tables[0].Rows[0]["STARTTIME"] = strOccurDate;
                }

                // chongfu is true only until the first row has been placed. It forces that row
                // into the first group, and both branches clear it after every row.
                bool chongfu = true;

                maxParentNo++;

                // Grouping rule: a row with an empty STARTTIME joins the current group as its next
                // child, and a row with a STARTTIME opens a new group. Example: a stored maximum
                // of 7 and rows whose STARTTIME is empty, empty, set, empty give (PARENTNO,
                // CHILDNO) of (8,1), (8,2), (9,1), (9,2).
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    #region 添加新的

                    // Both branches stamp the shared OCCURDATE and reset ISSENDLEECHDOM and
                    // INVALIDMARK to 0, so every new row starts unsent and valid. They differ only
                    // in whether the group number advances.
                    if (chongfu || dr["STARTTIME"].ToString() == "")
                    {
                        dr.BeginEdit();
                        dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.PARENTNO] = maxParentNo;
                        dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.CHILDNO] = maxChildNo;
                        dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.OCCURDATE] = strOccurDate;
                        dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.ISSENDLEECHDOM] = 0;
                        dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.INVALIDMARK] = 0;
                        dr.EndEdit();
                        maxChildNo++;
                        chongfu = false;
                    }
                    #endregion
                    #region 添加新的多个医嘱单
                    else
                    {
                        // A new group: the group number advances before it is written and the
                        // child counter restarts, so this row becomes CHILDNO 1 of the new group.
                        // The counter is then raised to 2 for the next member.
                        maxParentNo++;
                        maxChildNo = 1;
                        dr.BeginEdit();
                        dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.PARENTNO] = maxParentNo;
                        dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.OCCURDATE] = strOccurDate;
                        dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.CHILDNO] = maxChildNo;
                        dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.ISSENDLEECHDOM] = 0;
                        dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.INVALIDMARK] = 0;
                        dr.EndEdit();
                        chongfu = false;
                        maxChildNo++;
                    }
                    #endregion


                    // CHILDNO is compared as text after the edit, so only group heads reach
                    // langTable. ImportRow copies both the values and the row state.
                    if (dr["CHILDNO"].ToString() == "1")
                    {
                        langTable.ImportRow(dr);
                    }
                }


                // These hold the frequency and usage of the most recent drug-type group head while
                // the sorted rows are walked.
                string freqid1 = string.Empty;
                string usageid1 = string.Empty;
                int times1 = 1;

                //计算药品类医嘱的用法
                foreach (DataRow dr in entityData.Tables[0].Select("", "PARENTNO,CHILDNO"))
                {
                    // Select with an empty filter returns the current rows sorted by group and
                    // then child, so a head is visited before its members. Each row of type 药品费,
                    // 中草药 or 自备药品 then receives the FREQID and USAGEID of the drug head seen last.
                    // A drug row whose head is of another type takes the previous drug head's
                    // values, or empty strings if no drug head has been seen yet.
                    if (dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.MEDORDTYPE].ToString() == "药品费"
                    || dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.MEDORDTYPE].ToString() == "中草药"
                    || dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.MEDORDTYPE].ToString() == "自备药品"
                    )
                    {
                        // Only a head (CHILDNO 1) refreshes the held values, and writing them back
                        // leaves the head itself unchanged. TIMES is converted here, so a head
                        // whose TIMES cannot convert to Int32 fails the whole save.
                        if (dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.CHILDNO].ToString() == "1")
                        {
                            freqid1 = dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.FREQID].ToString();
                            usageid1 = dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.USAGEID].ToString();
                            times1 = Convert.ToInt32(dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.TIMES]);
                        }

                        dr.BeginEdit();

                        dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.FREQID] = freqid1;

                        dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.USAGEID] = usageid1;

                        dr.EndEdit();
                    }
                }



                //医嘱术语-保存前清除编码
                EntityDAO.His.Common.DoctorAdviceGlossaryDAO gts = new EntityDAO.His.Common.DoctorAdviceGlossaryDAO(data);
                // Rows of type 医嘱术语 keep their ITEMNO only when the glossary lookup finds their
                // MEDORD text. When the lookup returns no rows, ITEMNO is emptied before saving.
                foreach (DataRow dr0 in entityData.Tables[0].Rows)
                {
                    if (dr0[EntityData.His.Doctor.LongTermMedOrdData.Entity.MEDORDTYPE].ToString() == "医嘱术语")
                    {
                        DataSet d = gts.FindByGlossary(dr0[EntityData.His.Doctor.LongTermMedOrdData.Entity.MEDORD].ToString());
                        if (d.Tables[0].Rows.Count == 0)
                        {
                            dr0.BeginEdit();
                            dr0[EntityData.His.Doctor.LongTermMedOrdData.Entity.ITEMNO] = "";
                            dr0.EndEdit();
                        }
                    }
                }


                // 新增医嘱。

                EntityDAO.His.Doctor.LTAttMedOrdDAO myLTAttMedOrdDAO = new EntityDAO.His.Doctor.LTAttMedOrdDAO(data);
                // The setting picks the attached-order builder: "1" uses AddAutoMedOrdNew together
                // with the ward office id, "0" uses AddAutoMedOrd, and any other value saves no
                // attached orders. Both builders receive only the group heads in langTable and the
                // shared connection.
                if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["是否启用新自动附属医嘱"].DefaultValue == "1")
                {
                    myLTAttMedOrdDAO.insertEntity(this.AddAutoMedOrdNew(langTable, inHosOfficeID, data));
                }
                else if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["是否启用新自动附属医嘱"].DefaultValue == "0")
                {
                    myLTAttMedOrdDAO.insertEntity(this.AddAutoMedOrd(langTable, data));
                }
                // The order rows, now carrying their group and child numbers, are saved after
                // their attached orders. Both writes share the transaction, so a failure in either
                // leaves neither stored.
                myLongTermDAO.insertEntity(entityData);


                tran.Commit();
            }
            catch (Exception ex)
            {
                // Any failure, including a LogonException raised by a builder, is rolled back. It
                // is then rethrown as a new LogonException that keeps the message and carries the
                // original as its inner exception.
                tran.Rollback(); throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs after either commit or rollback, so the connection is closed on every path
                // once the try has been entered.
                data.Close();
            }
        }

        /// <summary>
        /// Builds attached-order rows, without saving them, for each group head in table. The
        /// templates used are those matching the head's EXECOFFICENAME and USAGEID. Templates,
        /// frequencies, item prices and current attachment numbers are all read through the
        /// caller's connection, so the work runs inside the caller's transaction. The result is a
        /// new LTAttMedOrdData whose first table holds one row per template per head, and heads
        /// with no template add nothing. LogonException is thrown when a template's type is neither
        /// a nursing nor a material item, or when its item code is not found.
        /// </summary>
        public DataSet AddAutoMedOrdNew(DataTable table, string inHosOfficeID, Sylatro.Data.IDataAccess data)
        {
            DataSet dsAutoMedOrd = new DataSet();
            EntityDAO.His.Common.AutoMedOrdNewDAO itemAutoMedOrd = new EntityDAO.His.Common.AutoMedOrdNewDAO(data);
            EntityData.His.Doctor.LTAttMedOrdData addLTAttMedOrd = new EntityData.His.Doctor.LTAttMedOrdData();
            // One timestamp is shared by every row built in this call.
            DateTime occurDate = System.DateTime.Now;//开始时间
            foreach (DataRow dr in table.Rows)
            {
                // Deleted rows are skipped because their current values cannot be read.
                if (dr.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                //自动附属医嘱有多条记录，需要循环逐条添加附属医嘱
                dsAutoMedOrd = itemAutoMedOrd.FindAll(dr["EXECOFFICENAME"].ToString(), dr["USAGEID"].ToString());
                if (dsAutoMedOrd.Tables[0].Rows.Count > 0)
                {
                    EntityDAO.His.Doctor.LTAttMedOrdDAO attMedOrd = new EntityDAO.His.Doctor.LTAttMedOrdDAO(data);
                    // Numbering continues from the highest ATTACHNO already stored for this
                    // patient, admission and group. New rows take consecutive numbers from there;
                    // for example, a stored 4 gives 5, 6 and 7 for three templates.
                    int attachNo = attMedOrd.GetMaxAttachNo(dr["INHOSID"].ToString(), Convert.ToInt32(dr["CURRENTINHOSMARK"]), Convert.ToInt32(dr["PARENTNO"]));
                    #region 最终开立数量=输入数量+输入数量*每日频次。卫生部要求。 2009-8-5
                    EntityDAO.His.Common.PerfromFreqDAO performFreq = new EntityDAO.His.Common.PerfromFreqDAO(data);
                    DataSet perform = performFreq.FindByFreqID(dr["FREQID"].ToString());
                    // times is the TIMES value of the head's FREQID, and it defaults to 1 when no
                    // frequency record is found. It multiplies every template amount of this head.
                    int times = 1;
                    if (perform.Tables[0].Rows.Count > 0)
                    {
                        times = Convert.ToInt32(perform.Tables[0].Rows[0]["TIMES"]);
                    }
                    #endregion

                    foreach (DataRow drAutoMedOrd in dsAutoMedOrd.Tables[0].Rows)
                    {
                        string dosUnit = "";//用量单位
                        string itemName = "";
                        double unitPrice = 0;
                        //护理项目
                        if (drAutoMedOrd["MEDORDTYPE"].ToString() == "护理项目")
                        {
                            // 护理项目 templates take their name, unit and price from the summary item
                            // with the template's ITEMNO. A missing item aborts the build with
                            // LogonException.
                            EntityDAO.His.Common.SummaryInfoDAO summaryDAO = new EntityDAO.His.Common.SummaryInfoDAO(data);
                            System.Data.DataSet summaryDS = summaryDAO.Get_SummaryInfoByItemNo(drAutoMedOrd["ITEMNO"].ToString());
                            if (summaryDS.Tables[0].Rows.Count == 0)
                            {
                                throw new LogonException("附属医嘱维护错误!没有项目代码是[" + drAutoMedOrd["ITEMNO"].ToString() + "]的护理项目");
                            }
                            itemName = summaryDS.Tables[0].Rows[0]["CHARGEITEM"].ToString();
                            dosUnit = summaryDS.Tables[0].Rows[0]["UNIT"].ToString();//取数单位
                            unitPrice = Convert.ToDouble(summaryDS.Tables[0].Rows[0]["UNITPRICE"]);
                        }
                        //医材费
                        else if (drAutoMedOrd["MEDORDTYPE"].ToString().IndexOf("医材") >= 0)
                        {
                            // Any type containing 医材 takes its name, dosage unit and retail price
                            // from the codex entry for the template's ITEMNO. A missing entry
                            // aborts the build.
                            EntityDAO.His.Common.CodexChildDAO itemCodexChild = new EntityDAO.His.Common.CodexChildDAO(data);
                            System.Data.DataSet codexDS = itemCodexChild.FindAllByLeechdomID(drAutoMedOrd["ITEMNO"].ToString());
                            if (codexDS.Tables[0].Rows.Count == 0)
                            {
                                throw new LogonException("附属医嘱维护错误!没有项目代码是[" + drAutoMedOrd["ITEMNO"].ToString() + "]的医材费");
                            }
                            itemName = codexDS.Tables[0].Rows[0]["LEECHDOMNAME"].ToString();
                            dosUnit = codexDS.Tables[0].Rows[0]["DOSAGEUNIT"].ToString();
                            unitPrice = Convert.ToDouble(codexDS.Tables[0].Rows[0]["RETAILPRICE"]);
                        }
                        else
                        {
                            // Any other template type aborts the whole build, and through it the
                            // caller's save.
                            throw new LogonException("医嘱类型错误!医嘱类型不能是[" + drAutoMedOrd["MEDORDTYPE"].ToString() + "]");
                        }
                        // Each template becomes a new row in the result's first table. The
                        // patient, admission, diagnosis, operator and group number are copied from
                        // the head.
                        DataRow newRow = ((DataSet)addLTAttMedOrd).Tables[0].NewRow();
                        newRow.BeginEdit();
                        // AMOUNT is the template amount multiplied by the frequency factor; for
                        // example, a template amount of 2 with TIMES 3 gives 6.
                        newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.AMOUNT] = Convert.ToInt32(drAutoMedOrd["AMOUNT"]) * times;
                        newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.ATTACHNO] = ++attachNo;
                        newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.CURRENTINHOSMARK] = dr["CURRENTINHOSMARK"];
                        newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.DIAGNOSEID] = dr["DIAGNOSEID"];
                        newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.DOSUNIT] = dosUnit;

                        // A template whose EXECOFFICE is 全院 after trimming is executed by the ward
                        // office passed in. Any other template carries its own office id from
                        // ISEXEOFFICE.
                        if (drAutoMedOrd["EXECOFFICE"].ToString().Trim() == "全院")
                        {
                            newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.EXECOFFICEID] = inHosOfficeID;
                        }
                        else
                        {
                            newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.EXECOFFICEID] = drAutoMedOrd["ISEXEOFFICE"];
                        }
                        // New attached orders start with no executions counted and are marked
                        // valid.
                        newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.EXECTIMES] = 0;
                        newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.INHOSID] = dr["INHOSID"];
                        newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.ITEMNO] = drAutoMedOrd["ITEMNO"];
                        newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.MEDORD] = itemName;
                        newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.MEDORDTYPE] = drAutoMedOrd["MEDORDTYPE"];
                        newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.OCCURDATE] = occurDate;
                        newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.OPERATORID] = dr["OPERATORID"];
                        newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.PARENTNO] = dr["PARENTNO"];
                        // PAYSUM repeats the amount calculation in floating point and multiplies
                        // it by the unit price: a unit price of 1.5, a template amount of 2 and
                        // TIMES 3 give 9.0.
                        newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.PAYSUM] = unitPrice * Convert.ToInt32(drAutoMedOrd["AMOUNT"]) * times;
                        newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.UNITPRICE] = unitPrice;
                        newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.INVALIDMARK] = 0;
                        newRow.EndEdit();
                        ((DataSet)addLTAttMedOrd).Tables[0].Rows.Add(newRow);
                    }
                }
            }
            // The set is returned unsaved, and the callers pass it to LTAttMedOrdDAO.insertEntity.
            return addLTAttMedOrd;
        }


        /// <summary>
        /// Builds attached orders in the same shape as AddAutoMedOrdNew and is used when the
        /// setting is "0". Here the template is found from the head's type, item, text, frequency,
        /// usage and its ChildRen column, not from office and usage. It reads through the caller's
        /// connection and returns unsaved rows. Only template types of exactly 护理项目 or 医材费 are
        /// accepted, and each row's execution office comes from the template's EXECOFFICEID.
        /// </summary>
        public DataSet AddAutoMedOrd(DataTable table, Sylatro.Data.IDataAccess data)
        {
            DataSet dsAutoMedOrd;
            EntityDAO.His.Common.AutoMedOrdMasterDAO masterAutoDAO = new EntityDAO.His.Common.AutoMedOrdMasterDAO(data);
            EntityData.His.Doctor.LTAttMedOrdData addLTAttMedOrd = new EntityData.His.Doctor.LTAttMedOrdData();
            DateTime occurDate = System.DateTime.Now;//开始时间
            foreach (DataRow dr in table.Rows)
            {
                if (dr.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                // table must contain a ChildRen column, because that column is read for every
                // non-deleted head.
                string autoOrdId = masterAutoDAO.FindAutoMedOrdID(dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.MEDORDTYPE],
                 dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.ITEMNO],
                    dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.MEDORD],
                    dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.FREQID],
                    dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.USAGEID],
                    dr["ChildRen"]);  //根据母医嘱信息获得录入附属医嘱的ID
                // An empty id means no template is registered for this head, so the head gets no
                // attached orders.
                if (autoOrdId == "")  // 应对没有录入母医嘱的情况。
                {
                    continue;
                }
                EntityDAO.His.Common.AutoMedOrdDetailDAO itemAutoMedOrd = new EntityDAO.His.Common.AutoMedOrdDetailDAO(data);

                // These are the template detail rows for the found id. There is no count check, so
                // an empty detail set adds no rows after the numbering and frequency lookups have
                // run.
                dsAutoMedOrd = itemAutoMedOrd.FindByAutoMedOrdID(autoOrdId);
                EntityDAO.His.Doctor.LTAttMedOrdDAO attMedOrd = new EntityDAO.His.Doctor.LTAttMedOrdDAO(data);
                // This is the highest stored ATTACHNO for the head's group, and new rows are
                // numbered from the next value.
                int attachNo = attMedOrd.GetMaxAttachNo(dr[EntityData.His.Doctor.LTAttMedOrdData.Entity.INHOSID].ToString(), Convert.ToInt32(dr[EntityData.His.Doctor.LTAttMedOrdData.Entity.CURRENTINHOSMARK]), Convert.ToInt32(dr[EntityData.His.Doctor.LTAttMedOrdData.Entity.PARENTNO]));
                #region 最终开立数量=输入数量+输入数量*每日频次。卫生部要求。 2009-8-5
                EntityDAO.His.Common.PerfromFreqDAO performFreq = new EntityDAO.His.Common.PerfromFreqDAO(data);
                DataSet perform = performFreq.FindByFreqID(dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.FREQID].ToString());
                // The factor defaults to 1 when the head's FREQID has no frequency record.
                int times = 1;
                if (perform.Tables[0].Rows.Count > 0)
                {
                    times = Convert.ToInt32(perform.Tables[0].Rows[0]["TIMES"]);
                }
                #endregion

                foreach (DataRow drAutoMedOrd in dsAutoMedOrd.Tables[0].Rows)
                {
                    string dosUnit = "";//用量单位
                    string itemName = "";
                    double unitPrice = 0;
                    //护理项目
                    if (drAutoMedOrd[EntityData.His.Common.AutoMedOrdDetailData.Entity.MEDORDTYPE].ToString() == "护理项目")
                    {
                        // The nursing-item lookup works as in AddAutoMedOrdNew, but uses the
                        // detail table's column names.
                        EntityDAO.His.Common.SummaryInfoDAO summaryDAO = new EntityDAO.His.Common.SummaryInfoDAO(data);
                        System.Data.DataSet summaryDS = summaryDAO.Get_SummaryInfoByItemNo(drAutoMedOrd[EntityData.His.Common.AutoMedOrdDetailData.Entity.ITEMNO].ToString());
                        if (summaryDS.Tables[0].Rows.Count == 0)
                        {
                            throw new LogonException("附属医嘱维护错误!没有项目代码是[" + drAutoMedOrd[EntityData.His.Common.AutoMedOrdDetailData.Entity.ITEMNO].ToString() + "]的护理项目");
                        }
                        itemName = summaryDS.Tables[0].Rows[0]["CHARGEITEM"].ToString();
                        dosUnit = summaryDS.Tables[0].Rows[0]["UNIT"].ToString();//取数单位
                        unitPrice = Convert.ToDouble(summaryDS.Tables[0].Rows[0]["UNITPRICE"]);
                    }
                    //医材费
                    else if (drAutoMedOrd[EntityData.His.Common.AutoMedOrdDetailData.Entity.MEDORDTYPE].ToString() == "医材费")
                    {
                        // Only the exact type 医材费 is matched here, whereas AddAutoMedOrdNew
                        // accepts any type containing 医材.
                        EntityDAO.His.Common.CodexChildDAO itemCodexChild = new EntityDAO.His.Common.CodexChildDAO(data);
                        System.Data.DataSet codexDS = itemCodexChild.FindAllByLeechdomID(drAutoMedOrd[EntityData.His.Common.AutoMedOrdDetailData.Entity.ITEMNO].ToString());
                        if (codexDS.Tables[0].Rows.Count == 0)
                        {
                            throw new LogonException("附属医嘱维护错误!没有项目代码是[" + drAutoMedOrd[EntityData.His.Common.AutoMedOrdDetailData.Entity.ITEMNO].ToString() + "]的医材费");
                        }
                        itemName = codexDS.Tables[0].Rows[0]["LEECHDOMNAME"].ToString();
                        dosUnit = codexDS.Tables[0].Rows[0]["DOSAGEUNIT"].ToString();
                        unitPrice = Convert.ToDouble(codexDS.Tables[0].Rows[0]["RETAILPRICE"]);
                    }
                    else
                    {
                        // Any other type aborts the build with LogonException.
                        throw new LogonException("医嘱类型错误!医嘱类型不能是[" + drAutoMedOrd[EntityData.His.Common.AutoMedOrdDetailData.Entity.MEDORDTYPE].ToString() + "]");
                    }
                    DataRow newRow = ((DataSet)addLTAttMedOrd).Tables[0].NewRow();
                    newRow.BeginEdit();
                    // The amount and PAYSUM follow the same rule as AddAutoMedOrdNew: the template
                    // amount times the frequency factor, priced by the looked-up unit price.
                    newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.AMOUNT] = Convert.ToInt32(drAutoMedOrd[EntityData.His.Common.AutoMedOrdDetailData.Entity.AMOUNT]) * times;
                    newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.ATTACHNO] = ++attachNo;
                    newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.CURRENTINHOSMARK] = dr[EntityData.His.Doctor.LTAttMedOrdData.Entity.CURRENTINHOSMARK];
                    newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.DIAGNOSEID] = dr[EntityData.His.Doctor.LTAttMedOrdData.Entity.DIAGNOSEID];
                    newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.DOSUNIT] = dosUnit;
                    // The execution office is taken from the template unchanged, because this
                    // builder has no 全院 substitution.
                    newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.EXECOFFICEID] = drAutoMedOrd["EXECOFFICEID"];
                    newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.EXECTIMES] = 0;
                    newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.INHOSID] = dr[EntityData.His.Doctor.LTAttMedOrdData.Entity.INHOSID];
                    newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.ITEMNO] = drAutoMedOrd[EntityData.His.Common.AutoMedOrdDetailData.Entity.ITEMNO];
                    newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.MEDORD] = itemName;
                    newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.MEDORDTYPE] = drAutoMedOrd[EntityData.His.Common.AutoMedOrdDetailData.Entity.MEDORDTYPE];
                    newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.OCCURDATE] = occurDate;
                    newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.OPERATORID] = dr[EntityData.His.Doctor.LTAttMedOrdData.Entity.OPERATORID];
                    newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.PARENTNO] = dr[EntityData.His.Doctor.LTAttMedOrdData.Entity.PARENTNO];
                    newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.PAYSUM] = unitPrice * Convert.ToInt32(drAutoMedOrd[EntityData.His.Common.AutoMedOrdDetailData.Entity.AMOUNT]) * times;
                    newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.UNITPRICE] = unitPrice;
                    newRow[EntityData.His.Doctor.LTAttMedOrdData.Entity.INVALIDMARK] = 0;
                    newRow.EndEdit();
                    ((DataSet)addLTAttMedOrd).Tables[0].Rows.Add(newRow);
                }
            }
            // The set is returned unsaved for the caller to insert.
            return addLTAttMedOrd;
        }





        #endregion
        /// <summary>
        /// 修改药品医嘱表
        /// </summary>
        /// <param name="entityData">要修改的数据集</param>
        public void updateEntity(DataSet entityData, string inHosOfficeID)
        {
            // Saves an edited set of order rows by deleting the stored originals and inserting
            // fresh copies. It rebuilds attached orders for affected group heads, then recomputes
            // drug frequency and usage across all of the patient's stored orders. All of this runs
            // on one connection under one transaction.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            SingleTransaction tran = new SingleTransaction(data);

            tran.Begin();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                EntityDAO.His.Doctor.LTAttMedOrdDAO myLTAttMedOrdDAO = new EntityDAO.His.Doctor.LTAttMedOrdDAO(data);
                EntityData.His.Doctor.LongTermMedOrdData addLTAttMedOrd = new EntityData.His.Doctor.LongTermMedOrdData();
                // langTable collects the group heads whose attached orders are rebuilt.
                // addLTAttMedOrd is a LongTermMedOrdData that collects the added and modified rows
                // to be inserted again.
                System.Data.DataTable langTable = entityData.Tables[0].Clone();

                //得到主医嘱单号。
                int keyValue = 0;
                // The highest stored group number is looked up from the patient and admission of
                // the first added, modified or deleted row. A deleted row must be read through its
                // Original version because its current values are gone. If no row is pending,
                // keyValue stays 0.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {


                    if (dr.RowState == DataRowState.Modified || dr.RowState == DataRowState.Added)
                    {
                        keyValue = Convert.ToInt32(myLongTermDAO.FindLongTermMedOrdParentNo(dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.INHOSID].ToString().Trim(), dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.CURRENTINHOSMARK].ToString().Trim()));
                        break;
                    }
                    else if (dr.RowState == DataRowState.Deleted)
                    {
                        keyValue = Convert.ToInt32(myLongTermDAO.FindLongTermMedOrdParentNo(dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.INHOSID, DataRowVersion.Original].ToString().Trim(), dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.CURRENTINHOSMARK, DataRowVersion.Original].ToString().Trim()));
                        break;
                    }
                }

                //给母医嘱加上主医嘱单号。
                foreach (DataRow dr in entityData.Tables["C_LONGTERMMEDORD"].Rows)
                {
                    // This loop walks the table named C_LONGTERMMEDORD, while the lookups and
                    // filters use Tables[0], so the set must contain that named table. The three
                    // state checks are separate ifs, so a modified row is copied here and then
                    // checked again for attached orders further down.
                    if (dr.RowState == DataRowState.Modified || dr.RowState == DataRowState.Added)
                    {
                        // New rows get the current time and start unsent and valid. Their PARENTNO
                        // and CHILDNO are kept as supplied.
                        if (dr.RowState == DataRowState.Added)
                        {
                            dr.BeginEdit();

                            dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.OCCURDATE] = System.DateTime.Now;

                            dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.ISSENDLEECHDOM] = 0;

                            dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.INVALIDMARK] = 0;

                            dr.EndEdit();

                        }

                        //--------------issue EBAQ00000346 ISSUE中说明子医嘱编辑保存后医嘱单号改变了，此时不应该就增加医嘱单号. 解决方法为：如果PARENTNO小于0，说明这条医嘱是新医嘱
                        else
                        {
                            // A modified row with a negative PARENTNO receives the next group
                            // number after keyValue, and each such row gets its own number. For
                            // example, a stored maximum of 5 and two such rows give 6 and 7. Rows
                            // with a non-negative number keep it.
                            if (Convert.ToInt32(dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.PARENTNO]) < 0)
                            {
                                keyValue++;
                                dr.BeginEdit();
                                dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.PARENTNO] = keyValue;
                                dr.EndEdit();
                            }
                        }
                        // The copy is taken before RejectChanges below discards the pending edits,
                        // so the edited values survive in addLTAttMedOrd.
                        addLTAttMedOrd.Tables[0].ImportRow(dr);

                    }

                    if (dr.RowState == DataRowState.Deleted)
                    {
                        // Only a deleted group head has attached orders looked up. The attached
                        // orders stored for its original patient and group are deleted at once
                        // through the DAO.
                        if (dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.CHILDNO, DataRowVersion.Original].ToString() != "1")
                        {
                            continue;
                        }

                        DataSet myLTAttMedOrd = myLTAttMedOrdDAO.FindAttMedOrd(dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.INHOSID, DataRowVersion.Original].ToString(),
                            Convert.ToInt32(dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.PARENTNO, DataRowVersion.Original]));
                        myLTAttMedOrdDAO.deleteEntity(myLTAttMedOrd);

                        // Select sees only current rows, so the head is queued only when some
                        // remaining row still uses its original group number.
                        if (entityData.Tables[0].Select(EntityData.His.Doctor.LongTermMedOrdData.Entity.PARENTNO + "=" + Convert.ToInt32(dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.PARENTNO, DataRowVersion.Original])).Length > 0)
                        {
                            langTable.ImportRow(dr);
                        }
                    }

                    if (dr.RowState == DataRowState.Modified)
                    {
                        // A modified head has its stored attached orders deleted. When its
                        // original group number still exists among the current rows, it is queued
                        // so that the rebuild reads its edited values.
                        if (dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.CHILDNO, DataRowVersion.Original].ToString() != "1")
                        {
                            continue;
                        }
                        DataSet myLTAttMedOrd = myLTAttMedOrdDAO.FindAttMedOrd(dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.INHOSID, DataRowVersion.Original].ToString(),
                            Convert.ToInt32(dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.PARENTNO, DataRowVersion.Original]));
                        myLTAttMedOrdDAO.deleteEntity(myLTAttMedOrd);

                        if (entityData.Tables[0].Select(EntityData.His.Doctor.LongTermMedOrdData.Entity.PARENTNO + "=" + Convert.ToInt32(dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.PARENTNO, DataRowVersion.Original])).Length > 0)
                        {
                            langTable.ImportRow(dr);
                        }
                    }
                }

                // RejectChanges turns the set back into the stored originals: added rows vanish,
                // and modified or deleted rows regain their original values. The DAO delete then
                // removes those originals, and the copies taken above are inserted in their place.
                // This step must follow every Original read and every ImportRow above.
                entityData.RejectChanges();
                myLongTermDAO.deleteEntity(entityData);

                addLTAttMedOrd.AcceptChanges();

                // 还原医嘱。

                if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["是否启用新自动附属医嘱"].DefaultValue == "1")
                {
                    // Attached orders are rebuilt only when at least one added or modified row was
                    // copied. With the setting at "1" or "0" the matching builder is used, and any
                    // other value rebuilds none.
                    if (addLTAttMedOrd.Tables[0].Rows.Count > 0)
                    {
                        myLTAttMedOrdDAO.insertEntity(this.AddAutoMedOrdNew(langTable, inHosOfficeID, data));
                    }

                }
                else if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["是否启用新自动附属医嘱"].DefaultValue == "0")
                {
                    if (addLTAttMedOrd.Tables[0].Rows.Count > 0)
                    {
                        myLTAttMedOrdDAO.insertEntity(this.AddAutoMedOrd(langTable, data));
                    }
                }

                //添加母医嘱
                myLongTermDAO.insertEntity(addLTAttMedOrd);


                //计算药品类医嘱用法
                string inHosId = (entityData.Tables[0].Rows.Count > 0 ? entityData.Tables[0].Rows[0] : addLTAttMedOrd.Tables[0].Rows[0])["INHOSID"].ToString();
                // The patient id comes from the first row left after RejectChanges, or from the
                // first copied row when only new rows were sent. If both are empty, the indexing
                // throws and the whole save rolls back. All stored orders of that patient are then
                // reloaded.
                System.Data.DataSet bl = myLongTermDAO.FindMedOrdByInHosID(inHosId);

                if (bl.Tables[0].Rows.Count > 0)
                {
                    string freqid1 = string.Empty;
                    string usageid1 = string.Empty;
                    //计算药品类医嘱的用法
                    foreach (DataRow dr in bl.Tables[0].Select("", "PARENTNO,CHILDNO"))
                    {
                        // This is the same propagation as in insertEntity, now run over every
                        // stored order of the patient sorted by group and child. Drug rows take
                        // FREQID and USAGEID from the last drug head seen.
                        if (dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.MEDORDTYPE].ToString() == "药品费" || dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.MEDORDTYPE].ToString() == "中草药" || dr["MEDORDTYPE"].ToString() == "自备药品")
                        {
                            if (dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.CHILDNO].ToString() == "1")
                            {
                                freqid1 = dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.FREQID].ToString();
                                usageid1 = dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.USAGEID].ToString();
                            }
                            dr.BeginEdit();

                            dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.FREQID] = freqid1;

                            dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.USAGEID] = usageid1;

                            dr.EndEdit();
                        }
                    }

                    //医嘱术语-保存前清除编码
                    EntityDAO.His.Common.DoctorAdviceGlossaryDAO gts = new EntityDAO.His.Common.DoctorAdviceGlossaryDAO(data);
                    // As on insert, glossary-term rows whose MEDORD is unknown to the glossary
                    // lose their ITEMNO.
                    foreach (DataRow dr0 in bl.Tables[0].Rows)
                    {
                        if (dr0[EntityData.His.Doctor.LongTermMedOrdData.Entity.MEDORDTYPE].ToString() == "医嘱术语")
                        {
                            DataSet d = gts.FindByGlossary(dr0[EntityData.His.Doctor.LongTermMedOrdData.Entity.MEDORD].ToString());
                            if (d.Tables[0].Rows.Count == 0)
                            {
                                dr0.BeginEdit();
                                dr0[EntityData.His.Doctor.LongTermMedOrdData.Entity.ITEMNO] = "";
                                dr0.EndEdit();
                            }
                        }
                    }

                    //保存母医嘱
                    if (bl.GetChanges() != null)
                        myLongTermDAO.updateEntity(bl);
                }

                // The commit covers the deletes of originals and attached orders, the inserts, and
                // the final update of the reloaded rows. That update is written only when the two
                // passes above changed something.
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback(); throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 删除药品医嘱表
        /// </summary>
        /// <param name="entityData">要删除的数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            // Passes the rows to the DAO delete inside a transaction of their own. Attached orders
            // are not touched here.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            SingleTransaction tran = new SingleTransaction(data);

            tran.Begin();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                myLongTermDAO.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback(); throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// FindByPrimaryKey 药品医嘱表
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // This read-only lookup uses its own connection and no transaction. A failure is
            // rethrown as LogonException, and the connection is closed in finally.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                return myLongTermDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// FindByPrimaryKey 药品医嘱表
        /// </summary>
        /// <param name="KeyValue">主键值列表</param>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // Works like the single-key lookup, but forwards a list of key values to the DAO
            // overload.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                return myLongTermDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据药品ID查询药品信息
        /// </summary>
        /// <param name="itemid">药品ID查询类别 0:药品名称, 1:助记符 2:全拼 3:电脑编码 4:国家编码 5:医保编码</param>
        /// <returns>DataSet</returns>
        public DataSet FindItemData(string itemid)
        {
            // itemid is passed to the DAO unchanged, and no check on the query kind is made here.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                return myLongTermDAO.FindItemData(itemid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 校验药房库存并按药房零售价更新药品医嘱价格
        /// </summary>
        /// <param name="entityData">要校验的医嘱数据集</param>
        /// <returns>DataSet</returns>
        public DataSet SetLongTermMedOrdPrice(DataSet entityData)
        {
            // For each drug row, checks pharmacy stock and aligns the row's price with the
            // pharmacy retail price, saving the set when anything changed. It runs without a
            // transaction, and the returned DataSet is the same instance that was passed in.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                DataSet medOrdDS = entityData;
                EntityDAO.His.Common.CodexChildDAO itemCodexChild = new EntityDAO.His.Common.CodexChildDAO(data);
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                foreach (DataRow dr in medOrdDS.Tables[0].Rows)
                {
                    // Only 药品费 and 中草药 rows are checked, and all other types pass untouched. Stock
                    // is looked up by the row's EXECOFFICEID and ITEMNO, both trimmed.
                    if (dr["MEDORDTYPE"].ToString() == "药品费" || dr["MEDORDTYPE"].ToString() == "中草药")
                    {
                        DataSet stockDS = itemCodexChild.FindPharmacyLeechdom(dr["EXECOFFICEID"].ToString().Trim(), dr["ITEMNO"].ToString().Trim());
                        string message;
                        // The stock checks run in order: no stock record, then an ordered AMOUNT
                        // above the stock AMOUNT, then stock below AMOUNTLOWERLIMIT. For example,
                        // an order of 5 against stock of 4 fails the second check, and an order of
                        // 2 against stock of 4 with a limit of 5 fails the third. The first
                        // failing row stops the method before anything is saved.
                        if (stockDS.Tables[0].Rows.Count > 0)
                        {
                            if (Convert.ToDecimal(dr["AMOUNT"]) > Convert.ToDecimal(stockDS.Tables[0].Rows[0]["AMOUNT"]))
                            {
                                message = dr["MEDORD"].ToString() + "执行失败，当前库存为" + stockDS.Tables[0].Rows[0]["AMOUNT"].ToString() + dr["UNIT"].ToString() + ",库存不足！";
                                throw new LogonException(message);
                            }
                            if (Convert.ToDecimal(stockDS.Tables[0].Rows[0]["AMOUNT"]) < Convert.ToDecimal(stockDS.Tables[0].Rows[0]["AMOUNTLOWERLIMIT"]))
                            {
                                message = dr["MEDORD"].ToString() + "执行失败，当前库存已小于库存下限，请联系药房！";
                                throw new LogonException(message);
                            }
                        }
                        else
                        {
                            message = dr["MEDORD"].ToString() + "执行失败，库存不足！";
                            throw new LogonException(message);
                        }

                        // When the prices differ, PAYSUM is recomputed as retail price × AMOUNT ×
                        // DOSECOUNT; for example, 2.50 × 3 × 2 = 15.00. Equal prices leave the row
                        // unchanged.
                        decimal retailPrice = Convert.ToDecimal(stockDS.Tables[0].Rows[0]["RETAILPRICE"]);
                        if (Convert.ToDecimal(dr["UNITPRICE"]) != retailPrice)
                        {
                            dr.BeginEdit();
                            dr["UNITPRICE"] = retailPrice;
                            dr["PAYSUM"] = retailPrice * Convert.ToDecimal(dr["AMOUNT"]) * Convert.ToDecimal(dr["DOSECOUNT"]);
                            dr.EndEdit();
                        }
                    }
                }

                // GetChanges sees every pending edit in the set, including any the caller made
                // before this call, and the DAO update receives the whole set. AcceptChanges then
                // clears the pending state on the returned set.
                if (medOrdDS.GetChanges() != null)
                {
                    myLongTermDAO.updateEntity(medOrdDS);
                    medOrdDS.AcceptChanges();
                }
                return medOrdDS;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 通过InHosId查询对应的入院记录
        /// </summary>
        public DataSet FindInHosNonAccountBalancePatientInfo(string InHosNo)
        {
            // Reads admission records through the in-hospital record DAO rather than the order
            // DAO, and passes the argument through unchanged.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                EntityDAO.His.Inpatient.InHosRecordDAO myInHosRecord = new EntityDAO.His.Inpatient.InHosRecordDAO(data);
                return myInHosRecord.FindInHosNonAccountBalancePatientInfo(InHosNo);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 通过住院流水号查询药品医嘱信息
        /// </summary>
        /// <param name="InHosID">查询参数</param>
        /// <returns>DataSet</returns>
        public DataSet FindAllMedOrdByInHosID(string InHosID)
        {
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                // The result is cast to LongTermMedOrdData. If the DAO returns another DataSet
                // type, the cast fails and reaches the caller as LogonException.
                EntityData.His.Doctor.LongTermMedOrdData ds = (EntityData.His.Doctor.LongTermMedOrdData)myLongTermDAO.FindAllMedOrdByInHosID(InHosID);

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 通过住院流水号查询药品医嘱信息(2005-6-9)
        /// </summary>
        /// <param name="InHosID">查询参数</param>
        /// <returns>DataSet</returns>
        public DataSet FindMedOrdByInHosID(string InHosID)
        {
            // Forwards to the DAO's single-argument query, and the overload below adds
            // IsApplication.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                return myLongTermDAO.FindMedOrdByInHosID(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 通过住院流水号查询药品医嘱信息
        /// </summary>
        /// <param name="InHosID">查询参数</param>
        /// <returns>DataSet</returns>
        public DataSet FindMedOrdByInHosID(string InHosID, int IsApplication)
        {
            // Passes IsApplication through to the DAO overload without checking its value.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                return myLongTermDAO.FindMedOrdByInHosID(InHosID, IsApplication);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 通过住院流水号查询药品医嘱确认信息(2005-6-9)
        /// </summary>
        /// <param name="InHosID">查询参数</param>
        /// <returns>DataSet</returns>
        public DataSet FindMedOrdByInHosIDAffirm(string InHosID)
        {
            // This confirmed-order query for one patient is the same DAO call that
            // FindMedOrdInfoAffirm uses as the base of its print set.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                return myLongTermDAO.FindMedOrdByInHosIDAffirm(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 通过住院流水号查询药品医嘱确认信息
        /// </summary>
        /// <param name="InHosID">查询参数</param>
        /// <returns>DataSet</returns>
        public DataSet FindMedOrdByInHosIDAffirm(string InHosID, int IsApplication)
        {
            // This overload forwards IsApplication to the DAO's confirmed-order query.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                return myLongTermDAO.FindMedOrdByInHosIDAffirm(InHosID, IsApplication);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 专门用于打印
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet FindMedOrdInfoAffirm(string InHosID)
        {
            // Builds a print set made of the patient's confirmed orders plus, as a second table,
            // the attached orders of each group that appears among them.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                DataSet pdm = myLongTermDAO.FindMedOrdByInHosIDAffirm(InHosID);

                System.Data.DataTable ltat = null;

                EntityDAO.His.Doctor.LTAttMedOrdDAO myLTAT = new EntityDAO.His.Doctor.LTAttMedOrdDAO(data);

                // All attached orders of the patient are loaded once and then filtered in memory,
                // group by group.
                DataSet atm = myLTAT.FindAttMedOrd(InHosID);
                // The empty clone keeps the table name C_LTATTMEDORD, and it can be added to pdm
                // only while pdm has no table of that name.
                ltat = atm.Tables["C_LTATTMEDORD"].Clone();

                // al_row records, as strings, the group numbers already copied, so a group with
                // several order rows contributes its attached orders only once.
                System.Collections.ArrayList al_row = new System.Collections.ArrayList();

                for (int i = 0; i < pdm.Tables["C_LONGTERMMEDORD"].Rows.Count; i++)
                {
                    if (!al_row.Contains(pdm.Tables["C_LONGTERMMEDORD"].Rows[i]["PARENTNO"].ToString()))
                    {
                        // PARENTNO is parsed to an integer for the filter, so a non-numeric value
                        // fails the call. For example, order rows in groups 3, 3 and 5 copy the
                        // attached orders of group 3 and then of group 5. Attached orders of
                        // groups with no confirmed order row are left out.
                        DataRow[] dr_1 = atm.Tables[0].Select(EntityData.His.Doctor.LTAttMedOrdData.Entity.PARENTNO + "=" + Convert.ToInt32(pdm.Tables["C_LONGTERMMEDORD"].Rows[i]["PARENTNO"].ToString()));
                        foreach (DataRow dr in dr_1)
                        {
                            ltat.ImportRow(dr);
                        }
                        al_row.Add(pdm.Tables["C_LONGTERMMEDORD"].Rows[i]["PARENTNO"].ToString());
                    }
                }
                // The filtered table is added to the order set, which is returned as one DataSet
                // holding both tables.
                pdm.Tables.Add(ltat);

                return pdm;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 通过住院流水号查询药品医嘱确认信息(2005-6-9)
        /// </summary>
        /// <param name="InHosID">查询参数</param>
        /// <returns>DataSet</returns>
        public DataSet FindLongMedOrdNotAffirm(string InHosID)
        {
            // Forwards the patient id to the DAO's query for orders not yet confirmed.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                return myLongTermDAO.FindLongMedOrdNotAffirm(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 确认医嘱
        /// </summary>
        /// <param name="entityData">要更新的数据集</param>
        public int UpdateNotIsAffirmEntity(DataSet entityData)
        {
            // Runs the DAO's confirmation update inside a transaction, and returns the count the
            // DAO reports only after the commit succeeds.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            SingleTransaction tran = new SingleTransaction(data);

            tran.Begin();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);

                int result = myLongTermDAO.UpdateNotIsAffirmEntity(entityData);

                tran.Commit();
                return result;
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 首次执行
        /// </summary>
        /// <param name="entityData">要更新的数据集</param>
        public int UpdateFirstExecEntity(DataSet entityData)
        {
            // Follows the same pattern as UpdateNotIsAffirmEntity for the first-execution update:
            // commit, then return the DAO result. Any failure rolls back.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            SingleTransaction tran = new SingleTransaction(data);

            tran.Begin();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);

                int result = myLongTermDAO.UpdateFirstExecEntity(entityData);

                tran.Commit();
                return result;
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 查询要停止的药品医嘱
        /// </summary>
        /// <param name="InHosID">查询参数</param>
        /// <returns>DataSet</returns>
        public DataSet FindMedOrdForStop(string InHosID)
        {
            // Forwards the patient id to the DAO's query of orders for stopping.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                return myLongTermDAO.FindMedOrdForStop(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 停止确认 2005-5-25
        /// </summary>
        /// <param name="entityData">要更新的数据集</param>
        public void StopMedOrd(DataSet entityData, string OperatorNo)
        {
            // Stops the given orders and their attached orders under one transaction, filling the
            // stop fields according to the operator's work kind. When the pharmacy setting is on,
            // it also deletes linked drug records whose SENDLEECHDOMMARK is "0".
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            SingleTransaction tran = new SingleTransaction(data);

            tran.Begin();

            try
            {
                string OperatorKind = "";

                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                EntityDAO.His.Doctor.LTAttMedOrdDAO myLTAttMedOrdDAO = new EntityDAO.His.Doctor.LTAttMedOrdDAO(data);
                EntityDAO.His.Common.OperatorDAO myOperator = new EntityDAO.His.Common.OperatorDAO(data);

                // The work kind decides the branch. An empty or null result means the operator
                // number was not found, and the stop is refused.
                OperatorKind = myOperator.FindWorkKindByOperatorNO(OperatorNo);


                if (OperatorKind == "" || OperatorKind == null)
                {
                    throw new LogonException("没有找到该操作员编号是[" + OperatorNo + "]的人员信息!");
                }

                // The doctor test comes first, so a kind containing 医生 or 医师 takes this branch
                // even if it also contains 护士. The doctor's USERID is read from the first row of
                // the lookup; if there is no row, the indexing throws and the stop rolls back.
                if (OperatorKind.IndexOf("医生") >= 0 || OperatorKind.IndexOf("医师") >= 0)
                {
                    string DoctorId = myOperator.FindUserIDByOperatorNO(OperatorNo).Tables[0].Rows[0]["USERID"].ToString();
                    // Every row gets the doctor id and a stop-doctor time. Only group heads
                    // (CHILDNO 1) go on to stop their attached orders, which are found by patient
                    // and group and saved at once.
                    foreach (DataRow dr in entityData.Tables[0].Rows)
                    {
                        dr.BeginEdit();
                        dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.STOPDOCTORID] = DoctorId;
                        dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.STOPDOCDATE] = DateTime.Now;
                        dr.EndEdit();
                        if (dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.CHILDNO].ToString() != "1")
                        {
                            continue;
                        }
                        DataSet myLTAttMedOrd = myLTAttMedOrdDAO.FindAttMedOrd(dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.INHOSID].ToString(),
                             Convert.ToInt32(dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.PARENTNO]));
                        foreach (DataRow dr1 in myLTAttMedOrd.Tables[0].Rows)
                        {
                            dr1.BeginEdit();
                            // Each DateTime.Now call is made separately, so the stop times within
                            // one call can differ slightly.
                            dr1[EntityData.His.Doctor.LTAttMedOrdData.Entity.STOPDATE] = DateTime.Now;
                            dr1.EndEdit();
                        }

                        if (myLTAttMedOrd.Tables[0].GetChanges() != null)
                            myLTAttMedOrdDAO.updateEntity(myLTAttMedOrd);
                    }
                }
                else if (OperatorKind.IndexOf("护士") >= 0)
                {
                    // In the nurse branch, STOPDOCTORID is filled from MEDORDDOCTORID only when it
                    // is still empty. The nurse is recorded by operator number, and STOPDATE is
                    // set instead of STOPDOCDATE. Attached orders of heads are stopped as in the
                    // doctor branch.
                    foreach (DataRow dr in entityData.Tables[0].Rows)
                    {
                        dr.BeginEdit();
                        if (dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.STOPDOCTORID].ToString() == "")
                            dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.STOPDOCTORID] = dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.MEDORDDOCTORID];
                        dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.STOPNURSEID] = OperatorNo;
                        dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.STOPDATE] = DateTime.Now;
                        dr.EndEdit();
                        if (dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.CHILDNO].ToString() != "1")
                        {
                            continue;
                        }
                        DataSet myLTAttMedOrd = myLTAttMedOrdDAO.FindAttMedOrd(dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.INHOSID].ToString(),
                            Convert.ToInt32(dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.PARENTNO]));
                        foreach (DataRow dr1 in myLTAttMedOrd.Tables[0].Rows)
                        {
                            dr1.BeginEdit();
                            dr1[EntityData.His.Doctor.LTAttMedOrdData.Entity.STOPDATE] = DateTime.Now;
                            dr1.EndEdit();
                        }

                        if (myLTAttMedOrd.Tables[0].GetChanges() != null)
                        {
                            myLTAttMedOrdDAO.updateEntity(myLTAttMedOrd);
                        }
                    }
                }
                else
                {
                    // Any other work kind is refused, and nothing has been written by then.
                    throw new LogonException("您没有停止医嘱的权限!");
                }

                // The order rows are saved after their attached orders and before the drug-record
                // cleanup below.
                myLongTermDAO.updateEntity(entityData);

                #region 删除未执行的记帐信息

                // The cleanup runs only when this setting is "1" after trimming.
                if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["是否启用药房发药记账配置"].DefaultValue.Trim() == "1")
                {
                    foreach (DataRow dr in entityData.Tables[0].Rows)
                    {
                        #region 删除未执行的记帐信息
                        EntityDAO.His.Doctor.LTMedOrdExecDAO itemLTMedOrdExec = new EntityDAO.His.Doctor.LTMedOrdExecDAO(data);
                        System.Data.DataSet execDS = new DataSet();
                        EntityDAO.His.Inpatient.InHosLeechdomRecordDAO itemInHosLeechdomRecord = new EntityDAO.His.Inpatient.InHosLeechdomRecordDAO(data);
                        System.Data.DataSet leechdomRecord = new DataSet();
                        EntityDAO.His.Inpatient.InHosChargeDetailDAO itemInHosChargeDetai = new EntityDAO.His.Inpatient.InHosChargeDetailDAO(data);
                        System.Data.DataSet inHosChargeDetai = new DataSet();
                        string inhosId = dr["INHOSID"].ToString();
                        int currentInHosMark = Convert.ToInt32(dr["CURRENTINHOSMARK"]);
                        int parentNO = Convert.ToInt32(dr["PARENTNO"]);
                        int childNO = Convert.ToInt32(dr["CHILDNO"]);
                        // Execution records are fetched for this exact order, by group and child.
                        // For order types containing 医材, 中草药, 中成药, 西药费 or 药品费, each record's
                        // DETAILACCOUNTID leads to drug records, and those with SENDLEECHDOMMARK
                        // "0" are deleted.
                        execDS = itemLTMedOrdExec.FindExecInfoForInvalid(inhosId, currentInHosMark, parentNO, childNO);
                        foreach (System.Data.DataRow drExec in execDS.Tables[0].Rows)
                        {
                            if (dr["MEDORDTYPE"].ToString().IndexOf("医材") >= 0 || dr["MEDORDTYPE"].ToString().IndexOf("中草药") >= 0 || dr["MEDORDTYPE"].ToString().IndexOf("中成药") >= 0 || dr["MEDORDTYPE"].ToString().IndexOf("西药费") >= 0 || dr["MEDORDTYPE"].ToString().IndexOf("药品费") >= 0)
                            {
                                leechdomRecord = itemInHosLeechdomRecord.FindLeechdomInfoByAccountID(inhosId, currentInHosMark, drExec["DETAILACCOUNTID"].ToString());
                                for (int i = 0; i < leechdomRecord.Tables[0].Rows.Count; i++)
                                {
                                    if (leechdomRecord.Tables[0].Rows[i]["SENDLEECHDOMMARK"].ToString() == "0")
                                    {
                                        // Delete on a loaded, unchanged row only marks it, so the
                                        // row stays in the collection and the index loop keeps its
                                        // positions. The DAO update then receives the marked rows
                                        // as deletions.
                                        leechdomRecord.Tables[0].Rows[i].Delete();
                                    }
                                }
                                if (leechdomRecord.GetChanges() != null)
                                {
                                    itemInHosLeechdomRecord.updateEntity(leechdomRecord);
                                }
                            }
                        }
                        #endregion

                        // Non-head rows stop here. Heads repeat the cleanup for each of their
                        // attached orders, using the attached order's own keys, ATTACHNO and type.
                        if (dr["CHILDNO"].ToString() != "1")
                        {
                            continue;
                        }
                        DataSet myLTAttMedOrd = new DataSet();
                        myLTAttMedOrd = myLTAttMedOrdDAO.FindAttMedOrd(dr["INHOSID"].ToString(),
                             Convert.ToInt32(dr["PARENTNO"]));


                        foreach (DataRow dr1 in myLTAttMedOrd.Tables[0].Rows)
                        {

                            EntityDAO.His.Doctor.LTAttMedOrdExecDAO itemLTAttMedOrdExec = new EntityDAO.His.Doctor.LTAttMedOrdExecDAO(data);
                            System.Data.DataSet attExecDS = new DataSet();
                            System.Data.DataSet attLeechdomRecord = new DataSet();
                            System.Data.DataSet attInHosChargeDetai = new DataSet();
                            string fuinhosId = dr1["INHOSID"].ToString();
                            int fucurrentInHosMark = Convert.ToInt32(dr1["CURRENTINHOSMARK"]);
                            int fuparentNO = Convert.ToInt32(dr1["PARENTNO"]);
                            int fuattachNO = Convert.ToInt32(dr1["ATTACHNO"]);
                            // Attached execution records are found by patient, admission, group
                            // and ATTACHNO.
                            attExecDS = itemLTAttMedOrdExec.FindAttExecInfoForInvalid(fuinhosId, fucurrentInHosMark, fuparentNO, fuattachNO);
                            foreach (System.Data.DataRow drAttExec in attExecDS.Tables[0].Rows)
                            {
                                if (dr1["MEDORDTYPE"].ToString().IndexOf("医材") >= 0 || dr1["MEDORDTYPE"].ToString().IndexOf("中草药") >= 0 || dr1["MEDORDTYPE"].ToString().IndexOf("中成药") >= 0 || dr1["MEDORDTYPE"].ToString().IndexOf("西药费") >= 0 || dr1["MEDORDTYPE"].ToString().IndexOf("药品费") >= 0)
                                {
                                    attLeechdomRecord = itemInHosLeechdomRecord.FindLeechdomInfoByAccountID(fuinhosId, fucurrentInHosMark, drAttExec["DETAILACCOUNTID"].ToString());
                                    for (int i = 0; i < attLeechdomRecord.Tables[0].Rows.Count; i++)
                                    {
                                        if (attLeechdomRecord.Tables[0].Rows[i]["SENDLEECHDOMMARK"].ToString() == "0")
                                        {
                                            attLeechdomRecord.Tables[0].Rows[i].Delete();
                                        }
                                    }
                                    if (attLeechdomRecord.GetChanges() != null)
                                    {
                                        itemInHosLeechdomRecord.updateEntity(attLeechdomRecord);
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                // The commit covers the stop fields, the attached stop dates and every drug-record
                // deletion.
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        //查询未执行的医嘱
        public DataSet FindMedOrdNotExec(string InHosID)
        {
            // Forwards the patient id to the DAO's query for orders without executions.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                return myLongTermDAO.FindMedOrdNotExec(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 计算后条，选择的开始时间和结束时间。
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="CurrentInHosMark"></param>
        /// <returns></returns>
        public DataSet FindNonExecMedOrd(string InHosID, int CurrentInHosMark, DateTime dt)
        {
            // Passes the patient, the admission mark and the reference time dt to the DAO
            // unchanged.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                return myLongTermDAO.FindNonExecMedOrd(InHosID, CurrentInHosMark, dt);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }

        }

        /// <summary>
        /// 根据住院流水号查询出所有药品医嘱信息 2005-11-2
        /// </summary>
        /// <param name="InHosID">查询参数</param>
        /// <returns>DataSet</returns>
        public DataSet FindAllByInHosID(string InHosID)
        {
            // Returns every long-term order the DAO finds for the patient id.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                return myLongTermDAO.FindAllByInHosID(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据执行科室查所有要执行的输液医嘱 2006-7-19
        /// </summary>
        public DataSet FindAllVeinDroppingBillWithOffice(string strOfficeName, string strType, string strStartTime, string strEndTime)
        {
            // The office name, the type, and the start and end times are passed as strings to the
            // DAO, with no parsing or checking here.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                return myLongTermDAO.FindAllVeinDroppingBillWithOffice(strOfficeName, strType, strStartTime, strEndTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据病人流水号查所有要执行的输液医嘱 2006-7-19
        /// </summary>
        public DataSet FindAllVeinDroppingBillWithInHosID(string strInhosID, string strType, string strStartTime, string strEndTime)
        {
            // Works like the office variant, but filters by patient id.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                return myLongTermDAO.FindAllVeinDroppingBillWithInHosID(strInhosID, strType, strStartTime, strEndTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 查询医嘱信息 2007-08-01
        /// </summary>
        public DataSet FindMedOrdInfo(DateTime startTime, DateTime endTime, string inHosOfficeId, int state, string inhosid)
        {
            // This read wrapper sends state and inhosid to the DAO unchanged.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                return myLongTermDAO.FindMedOrdInfo(startTime, endTime, inHosOfficeId, state, inhosid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Takes the same parameters as FindMedOrdInfo, but calls the DAO's patient-level query.
        /// </summary>
        public DataSet FindPatientMedOrdInfo(DateTime startTime, DateTime endTime, string inHosOfficeId, int state, string inhosid)
        {
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                return myLongTermDAO.FindPatientMedOrdInfo(startTime, endTime, inHosOfficeId, state, inhosid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据科室查询医嘱信息 2007-08-02
        /// </summary>
        public DataSet FindAllVeinDroppingBillFromMedOrdByOffice(string inHosOfficeId, string state, string startTime, string endTime)
        {
            // The state and the times are passed as strings to the DAO's query by office.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                return myLongTermDAO.FindAllVeinDroppingBillFromMedOrdByOffice(inHosOfficeId, state, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// <根据住院流水号查询医嘱信息(2007-08-02)/>
        /// </summary>
        public DataSet FindAllVeinDroppingBillFromMedOrdByInhosID(string inHosId, string state, string startTime, string endTime)
        {
            // This is the patient-id counterpart of the office query above.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                return myLongTermDAO.FindAllVeinDroppingBillFromMedOrdByInhosID(inHosId, state, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        #region 停止病人输液医嘱 2006-6-29

        ///<summary>
        ///<停止病人输液医嘱/>
        ///</summary>
        public void stopActive(string inhosID, int currentInhosMark, int parentNo, int childNo)
        {
            // Stops one order, identified by patient, admission mark, group and child, through a
            // single DAO call. No transaction is begun here.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                myLongTermDAO.stopActive(inhosID, currentInhosMark, parentNo, childNo);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region 查询药品医嘱日期参数。
        /// <summary>
        /// Returns the DateTime the DAO gives for the group. A failure is rethrown as
        /// LogonException, so callers never receive a default value from this method.
        /// </summary>
        public DateTime FindStartTime(string inHosID, int currentMark, int parentNO)
        {
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                return myLongTermDAO.FindStartTime(inHosID, currentMark, parentNO);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }

        }
        #endregion

        #region 作废药品医嘱 2006-6-19

        /// <summary>
        /// Voids the orders in ds, and for each child 1 row also voids that group's attached
        /// orders. Once any execution record of a group is billed, the void is refused. All
        /// updates of this method run in one transaction.
        /// </summary>
        public void InvalidMedOrd(DataSet ds, string OperatorID)
        {
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            SingleTransaction tran = new SingleTransaction(data);

            tran.Begin();

            // mark is appended to the message thrown when nothing was voided.
            string mark = "原因";
            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                EntityDAO.His.Doctor.LTMedOrdExecDAO itemLTMedOrdExec = new EntityDAO.His.Doctor.LTMedOrdExecDAO(data);
                EntityDAO.His.Inpatient.InHosLeechdomRecordDAO itemInHosLeechdomRecord = new EntityDAO.His.Inpatient.InHosLeechdomRecordDAO(data);
                EntityDAO.His.Inpatient.InHosChargeDetailDAO itemInHosChargeDetai = new EntityDAO.His.Inpatient.InHosChargeDetailDAO(data);
                // Each row is checked and voided in turn. A refused row aborts the call, and the
                // rollback also undoes attached-order updates already saved for earlier rows.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {

                    DataSet execDS = new DataSet();
                    DataSet leechdomRecord = new DataSet();
                    DataSet inHosChargeDetai = new DataSet();

                    string inhosId = dr["INHOSID"].ToString();
                    int currentInHosMark = Convert.ToInt32(dr["CURRENTINHOSMARK"]);
                    int parentNO = Convert.ToInt32(dr["PARENTNO"]);
                    int childNO = Convert.ToInt32(dr["CHILDNO"]);
                    // Execution records are fetched for the whole group (patient, admission and
                    // group), so a billed record of any member blocks the void for every member of
                    // that group.
                    execDS = itemLTMedOrdExec.FindExecInfoForInvalid(inhosId, currentInHosMark, parentNO);

                    foreach (System.Data.DataRow row in execDS.Tables[0].Rows)
                    {
                        // ISCHARGE "1" and "3" refuse the void with different messages. Any other
                        // value, such as "0", lets the void go on.
                        if(row["ISCHARGE"].ToString() == "1"){
                            throw new LogonException("该医嘱已经记账，不能作废。");
                        }

                        if (row["ISCHARGE"].ToString() == "3")
                        {
                            throw new LogonException("该医嘱已经确认记账，不能作废。");
                        }
                    }

                    // The row is marked void with the operator and the time. Only heads go on to
                    // void the group's attached orders.
                    dr.BeginEdit();
                    dr["INVALIDMARK"] = 1;//作废
                    dr["INVALIDOPERATOR"] = OperatorID;//作废人
                    dr["INVALIDTIME"] = System.DateTime.Now;//作废时间
                    dr.EndEdit();

                    //不管有几条记录都操作的，不用医嘱号区分，本来就是一组存在的附属医嘱，都作废处理
                    if (dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.CHILDNO].ToString() != "1")
                    {
                        continue;
                    }

                    //作废附属医嘱
                    EntityDAO.His.Doctor.LTAttMedOrdDAO myLTAttMedOrdDAO = new EntityDAO.His.Doctor.LTAttMedOrdDAO(data);
                    DataSet myLTAttMedOrd = new DataSet();
                    myLTAttMedOrd = myLTAttMedOrdDAO.FindAttMedOrd(dr["INHOSID"].ToString(), Convert.ToInt32(dr["PARENTNO"]));
                    EntityDAO.His.Doctor.LTAttMedOrdExecDAO itemLTAttMedOrdExec = new EntityDAO.His.Doctor.LTAttMedOrdExecDAO(data);
                    foreach (System.Data.DataRow drAttMedOrdExec in myLTAttMedOrd.Tables[0].Rows)
                    {
                        DataSet attExecDS = new DataSet();
                        string fuinhosId = drAttMedOrdExec["INHOSID"].ToString();
                        int fucurrentInHosMark = Convert.ToInt32(drAttMedOrdExec["CURRENTINHOSMARK"]);
                        int fuparentNO = Convert.ToInt32(drAttMedOrdExec["PARENTNO"]);
                        int fuattachNO = Convert.ToInt32(drAttMedOrdExec["ATTACHNO"]);
                        attExecDS = itemLTAttMedOrdExec.FindAttExecInfoForInvalid(fuinhosId, fucurrentInHosMark, fuparentNO, fuattachNO);
                        // Every attached order of the group is voided, with no billing check of
                        // its own.
                        drAttMedOrdExec.BeginEdit();
                        drAttMedOrdExec[EntityData.His.Doctor.LTAttMedOrdData.Entity.INVALIDMARK] = 1;//作废
                        drAttMedOrdExec[EntityData.His.Doctor.LTAttMedOrdData.Entity.INVALIDOPERATOR] = OperatorID;//作废人
                        drAttMedOrdExec[EntityData.His.Doctor.LTAttMedOrdData.Entity.INVALIDTIME] = System.DateTime.Now;//作废时间
                        drAttMedOrdExec.EndEdit();
                    }
                    if (myLTAttMedOrd.GetChanges() != null)
                    {
                        myLTAttMedOrdDAO.updateEntity(myLTAttMedOrd);
                    }

                }

                // An empty set, or one where no row was changed, leads to the refusal message,
                // which the catch rethrows after the rollback.
                if (ds.GetChanges() != null)
                {
                    myLongTermDAO.updateEntity(ds);
                }
                else throw new LogonException("该医嘱不符合作废条件！不能作废" + mark);

                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region 更新医嘱单日剂量

        /// <summary>
        /// Writes a new daily amount for one order through the DAO, outside any transaction.
        /// </summary>
        public void updateDayAmount(string inHosID, int currentMark, int parentNO, int childNO, int dayAmount)
        {
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                myLongTermDAO.updateDayAmount(inHosID, currentMark, parentNO, childNO, dayAmount);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
        #region 增加子医嘱

        /// <summary>
        /// Appends rows to an existing group, with child numbers continuing after the group's
        /// current highest CHILDNO; for example, a highest value of 3 and two rows give 4 and 5.
        /// Numbers are computed from the first row's group only, and each row's PARENTNO is left as
        /// supplied. The insert runs without a transaction, an empty set makes the first-row read
        /// throw, and no attached orders are built here.
        /// </summary>
        public void AddChildMedOrd(EntityData.His.Doctor.LongTermMedOrdData entityData)
        {
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                string inHosID = entityData.Tables[0].Rows[0]["INHOSID"].ToString();
                int currentMark = Convert.ToInt32(entityData.Tables[0].Rows[0]["CURRENTINHOSMARK"]);
                int parentNO = Convert.ToInt32(entityData.Tables[0].Rows[0]["PARENTNO"]);
                int maxChild = myLongTermDAO.GetMaxChildNO(inHosID, currentMark, parentNO) + 1;
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    dr.BeginEdit();
                    dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.CHILDNO] = maxChild;
                    dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.OCCURDATE] = System.DateTime.Now;
                    dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.ISSENDLEECHDOM] = 0;
                    dr[EntityData.His.Doctor.LongTermMedOrdData.Entity.INVALIDMARK] = 0;
                    dr.EndEdit();
                    maxChild++;
                }
                myLongTermDAO.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
        #region 查询所有没有停止的病人的信息

        /// <summary>
        /// 查询所有没有停止的病人的信息
        /// </summary>
        /// <param name="OfficeID">病区编号</param>
        /// <param name="isAffirm">是否确认</param>
        /// <returns></returns>
		public System.Data.DataSet FindNoStopAllPatient(string OfficeID, int isAffirm)
		{
            // Forwards the office id and the isAffirm flag to the DAO unchanged.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

			try
			{
				EntityDAO.His.Doctor.LongTermMedOrdDAO dao = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);

				return dao.FindNoStopAllPatient(OfficeID,isAffirm);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
        #endregion
 
        #region 查询医嘱未执行的病人信息

		/// <summary>
		/// 查询医嘱未执行的病人信息
		/// </summary>
        public System.Data.DataSet GetNonExecPatient(string OfficeID, int isAffirm)
		{
            // Takes the same parameters as FindNoStopAllPatient and sends them to the DAO's query
            // for patients with unexecuted orders.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

			try
			{
				EntityDAO.His.Doctor.LongTermMedOrdDAO dao = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);

				return dao.GetNonExecPatient(OfficeID, isAffirm);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
        #endregion

        #region 根据医嘱类型病人住院号查询等待执行所属医嘱信息
        /// <summary>
        /// 查询住院
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="starttime"></param>
        /// <param name="endtimes"></param>
        /// <param name="medtype"></param>
        /// <param name="geshi"></param>
        /// <returns></returns>
        public DataSet FindTransfusionInhosid(string inhosid, DateTime starttime,DateTime endtimes, int medtype, int geshi)
        {
            // This method and the three transfusion queries after it pass their arguments through
            // unchanged; medtype and geshi are interpreted only by the DAO.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO dao = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);

                return dao.FindTransfusionInhosid(inhosid, starttime, endtimes, medtype, geshi);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region 根据医嘱类型科室查询等待执行所属医嘱信息
        /// <summary>
        /// 查询住院
        /// </summary>
        /// <param name="officeid"></param>
        /// <param name="starttime"></param>
        /// <param name="endtimes"></param>
        /// <param name="medtype"></param>
        /// <param name="geshi"></param>
        /// <returns></returns>
        public DataSet FindTransfusionOffice(string officeid, DateTime starttime, DateTime endtimes, int medtype, int geshi)
        {
            // This is the office-based counterpart of FindTransfusionInhosid.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO dao = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);

                return dao.FindTransfusionOffice(officeid, starttime, endtimes, medtype, geshi);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region 根据医嘱类型病人住院号查询等待执行所属医嘱信息
        /// <summary>
        /// 查询住院
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="starttime"></param>
        /// <param name="endtimes"></param>
        /// <param name="medtype"></param>
        /// <param name="geshi"></param>
        /// <returns></returns>
        public DataSet FindTransfusionInhosid_hz(string inhosid, DateTime starttime, DateTime endtimes, int medtype, int geshi)
        {
            // Calls the DAO's _hz query with the same arguments as FindTransfusionInhosid.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO dao = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);

                return dao.FindTransfusionInhosid_hz(inhosid, starttime, endtimes, medtype, geshi);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region 根据医嘱类型科室查询等待执行所属医嘱信息
        /// <summary>
        /// 查询住院
        /// </summary>
        /// <param name="officeid"></param>
        /// <param name="starttime"></param>
        /// <param name="endtimes"></param>
        /// <param name="medtype"></param>
        /// <param name="geshi"></param>
        /// <returns></returns>
        public DataSet FindTransfusionOffice_hz(string officeid, DateTime starttime, DateTime endtimes, int medtype, int geshi)
        {
            // This is the office-based _hz query, with its arguments passed through unchanged.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO dao = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);

                return dao.FindTransfusionOffice_hz(officeid, starttime, endtimes, medtype, geshi);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion


        #region 病人静脉滴注报表
        /// <summary>
        /// Returns what the DAO's GetTendItem reports for the patient.
        /// </summary>
        public DataSet GetTendItem(string inHosID)
        {
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);

                return myDAO.GetTendItem(inHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion


        ///<summary>
        /// 根据病区和指定的医嘱类型查询医嘱信息
        /// </summary>
        /// <parame name="medordDoctorID">病区ID</parame>
        /// <parame name="medordType">医嘱类型</parame>
        /// <returns>医嘱信息集</returns>
        public System.Data.DataSet FindNotAffirmMedordByOfficeIDAndMedordType(string medordDoctorID, int medordType)
        {
            // medordDoctorID is passed as the first DAO argument, and medordType as the second,
            // with no check of either value here.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO dao = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);

                return dao.FindNotAffirmMedordByOfficeIDAndMedordType(medordDoctorID, medordType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }




        /// <summary>
        /// Passes the patient, the admission mark and the time range to the DAO's combined query.
        /// </summary>
        public DataSet FindByTimeLongAndTemp(string inhosid, int mark, DateTime start, DateTime end)
        {
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                return myDAO.FindByTimeLongAndTemp(inhosid, mark, start, end);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        #region GetSkinTestByInHos
        /// <summary>
        /// 根据住院流水号查询医嘱信息
        /// </summary>
        /// <param name="INHOSID"></param>
        /// <returns></returns>
        public DataSet GetSkinTestByInHos(string INHOSID)
        {
            // Forwards INHOSID to the DAO's skin-test query.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                return myLongTermDAO.GetSkinTestByInHos(INHOSID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region IsYesOrNo
        /// <summary>
        /// Takes no arguments and returns the DAO result as is.
        /// </summary>
        public DataSet IsYesOrNo()
        {
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                return myLongTermDAO.IsYesOrNo();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region
        /// <summary>
        /// 抗菌药物判断使用
        /// </summary>
        /// <returns></returns>
        public DataSet IsYesOrNoKANNGJUN()
        {
            // Has the same shape as IsYesOrNo, but calls the DAO's IsYesOrNoKANNGJUN.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                return myLongTermDAO.IsYesOrNoKANNGJUN();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region 门诊

        /// <summary>
        /// 查询医嘱信息 2007-08-01【门诊】
        /// </summary>
        public DataSet FindOutMedOrdInfo(DateTime startTime, DateTime endTime, string inHosOfficeId, int state, string inhosid)
        {
            // Takes the same arguments as FindMedOrdInfo and sends them to the DAO's
            // FindOutMedOrdInfo.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                return myLongTermDAO.FindOutMedOrdInfo(startTime, endTime, inHosOfficeId, state, inhosid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 查询医嘱信息 2007-08-01【门诊】
        /// </summary>
        public DataSet FindOutPatientMedOrdInfo(DateTime startTime, DateTime endTime, string inHosOfficeId, int state, string inhosid)
        {
            // Takes the same arguments and sends them to the DAO's FindOutPatientMedOrdInfo.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO myLongTermDAO = new EntityDAO.His.Doctor.LongTermMedOrdDAO(data);
                return myLongTermDAO.FindOutPatientMedOrdInfo(startTime, endTime, inHosOfficeId, state, inhosid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        #endregion

        #endregion

    }
}
