/*
 * Carries out long-term order work for inpatients: executing a day's orders with their charges,
 * dispensing and stock, and the admixture centre's dispensing and returns. insertEntity runs in
 * stages on one connection. It checks the patient and any stop or reorganise glossary orders, then
 * stops and may renumber earlier orders. It then reprices the rows to execute, totals the charge
 * and builds charge, dispensing and execution rows in memory under temporary IDs. Finally, in one
 * transaction, it swaps in real IDs and writes everything together with the stock and balance
 * changes. updateLTMedOrdExec sends each audited admixture group in its own transaction and resets
 * groups that fail, while VenaLiquidReturnLeechdom returns one group and can refund its
 * preparation fee. The other methods each open a connection, make one DAO call (sometimes inside a
 * transaction), close it and rewrap errors as LogonException.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework.Common;
using Sylatro.LoggingService;
namespace BusinessRules.His.Doctor
{
    /// <summary>
    /// 长期医嘱执行规则的摘要说明
    /// </summary>
    public class LTMedOrdExecRules
    {
        /// <summary>
        /// The constructor creates this logger, and it only receives progress and failure messages.
        /// Markers such as "---go5" and "--- 8.1" let one insertEntity run be followed step by step
        /// in the log. The admixture methods log the patient, parent order and batch of each group
        /// that fails, so a reset group can be traced afterwards.
        /// </summary>
        LogService log = null;
        /// <summary>
        /// 类初始化
        /// </summary>
        public LTMedOrdExecRules()
        {
            // Every instance logs under the "HisServer" name, so one rules object can serve many
            // calls and all of its messages land in the same log.
            log = LogService.Createinstance("HisServer");
        }

        /// <summary>
        /// 插入参数数据实体到数据库的表中.
        /// </summary>
        /// <param name="entityData">参数实体类</param>
        public DataSet insertEntity(DataSet entityData, DateTime ExecuteDate, string OperatorID,string OccurofficeID, int Type, bool LogWrite,ref EntityData.His.Inpatient.InHosRecordData inHosRecoed, ref EntityData.His.Inpatient.InHosChargeDetailData inHosChargeDetail)
        {
            // This is set from the inpatient record before any order is touched. It is written as
            // BILLOFOFFICEID on every charge, dispensing and execution row built below. It is also
            // passed to the new automatic attached-order builder during a reorganise, so all of
            // them name the patient's ward and not the operating office given in OccurofficeID.
            string inHosOfficeID;           
            // A single timestamp is taken once at the start. Stop dates, reorganise start and
            // occur dates, charge and dispensing dates, the base day of dose times and the
            // first-execution date all use it, so every row written by one call carries the same
            // time.
            DateTime dt = DateTime.Now;
            // The method needs at least one order row. Every later step reads the patient from the
            // first row, so an empty set is rejected here with the same message as an unknown
            // inpatient number.
            if (entityData.Tables.Count>0 && entityData.Tables[0].Rows.Count>0)
            {
            }
            else
            {
                throw new Sylatro.ExceptionManagement.LogonException("住院号不存在！");
            }
           
                // The connection is created and opened before the outer try. The outer finally
                // therefore closes it on every later path, including the early return when every
                // incoming row was consumed by stopping and any exception thrown during
                // validation.
                Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
                access.Open();
            // Errors from the preparation stages, including the validation messages thrown below,
            // leave through the outer catch. It rewraps them as LogonException and keeps the
            // original as the inner exception, so callers still see the original message text.
            try
            {
                // This DAO is kept for the whole call. Besides the lookup here, it resolves a
                // newborn to the mother for charges and dispensing, raises the patient's running
                // charge, and reloads the record for the medicare hand-back at the end.
                EntityDAO.His.Inpatient.InHosRecordDAO inHosRecord = new EntityDAO.His.Inpatient.InHosRecordDAO(access);
                // The inpatient record is looked up by the first row's INHOSID only. All rows are
                // assumed to belong to that one patient, and the ward office found here is billed
                // for every charge below.
                EntityData.His.Inpatient.InHosRecordData inHosQueryCount = (EntityData.His.Inpatient.InHosRecordData)inHosRecord.FindAll(entityData.Tables[0].Rows[0]["INHOSID"].ToString().Trim());
                // An empty result means the first row's INHOSID has no inpatient record. The call
                // then ends before any glossary check, stop or charge is attempted.
                if (inHosQueryCount.Tables[0].Rows.Count > 0)
                {
                    // If the lookup returns several records, only the first one's office is used.
                    // Trim removes padding so none is carried onto the charge and dispensing rows
                    // below.
                    inHosOfficeID = inHosQueryCount.Tables[0].Rows[0]["INHOSOFFICEID"].ToString().Trim();
                }
                else
                {
                    throw new Sylatro.ExceptionManagement.LogonException("住院号不存在！");
                }

                //检查，自动停止和重整医嘱都不能执行
                EntityDAO.His.Common.DoctorAdviceGlossaryDAO DrAdvGlossaryDAO = new EntityDAO.His.Common.DoctorAdviceGlossaryDAO(access);
                // This runs before anything is written. If a changed "auto stop" or "reorganise"
                // glossary order still has earlier long-term orders that are neither executed nor
                // confirmed, the whole call is refused. Otherwise stopping would cut off orders
                // that still owe an execution.
                foreach (DataRow pendingrow in entityData.Tables[0].Rows)
                {
                    // This check looks at every glossary row whatever its row state. The two
                    // detection passes further down differ: they only react to Modified rows.
                    if (pendingrow["MEDORDTYPE"].ToString().Trim() == "医嘱术语")
                    {
                        // IsAuotoStop returns the glossary item's stop kind as text. The result is
                        // trimmed because the comparison below is exact, and padded text from
                        // storage would otherwise never equal "自动停止" or "重整".
                        string s = DrAdvGlossaryDAO.IsAuotoStop(pendingrow["ITEMNO"].ToString().Trim()).Trim();
                        if (s == "自动停止" || s == "重整")
                        {
                            // A new LongTermMedOrdDAO is built for each matching glossary row. All
                            // of them share the one open data access, so the count query runs on
                            // the same connection as every other step of this call.
                            EntityDAO.His.Doctor.LongTermMedOrdDAO longtermmedorddao = new  EntityDAO.His.Doctor.LongTermMedOrdDAO(access);
                            // PARENTNO must be an integer string here. A blank or non-numeric
                            // value throws and aborts the call before any write.
                            int haveNotExec = longtermmedorddao.GetLongTermMedOrdNotExecAndAffirm(pendingrow["INHOSID"].ToString(), pendingrow["ITEMNO"].ToString(), Convert.ToInt32(pendingrow["PARENTNO"].ToString()));
                            // Any positive count refuses the whole call, not just this row. The
                            // message includes s, so the user sees which kind of glossary order,
                            // auto stop or reorganise, was blocked.
                            if (haveNotExec > 0)
                            {
                                throw new Exception("该病人还有未执行的长期医嘱，现在不能执行" + s + "医嘱！");
                            }
                        }
                    }
                }
                log.Info("---1 start 开始");
                #region  停止医嘱方法
                #region 自动停止或重整医嘱

                // A second glossary DAO serves the two detection passes and the renumbering step.
                // There it picks out the reorganise order so that it is not copied forward.
                EntityDAO.His.Common.DoctorAdviceGlossaryDAO medordglossarydao = new  EntityDAO.His.Common.DoctorAdviceGlossaryDAO(access);
                // This DAO is used only to read the operator's work kind, which chooses between
                // the doctor and nurse stop paths or refuses the stop.
                EntityDAO.His.Common.OperatorDAO operatordao = new EntityDAO.His.Common.OperatorDAO(access);
                // The attached-order DAO for the stop step loads a group leader's attachments to
                // stamp their stop date. It later inserts the automatic attachments built for
                // reorganised orders.
                EntityDAO.His.Doctor.LTAttMedOrdDAO ltaleechoxdao = new EntityDAO.His.Doctor.LTAttMedOrdDAO(access);
                // This DAO handles the stop-side work: loading the patient's orders, bumping
                // execution counters, reading the starting parent number, saving stopped orders
                // and inserting reorganised copies. The charging stage later reuses it for start
                // times, execution counts and the last and first execution dates.
                EntityDAO.His.Doctor.LongTermMedOrdDAO longMedOrderdao = new EntityDAO.His.Doctor.LongTermMedOrdDAO(access);
                // This DAO finds dispensing records by detail account so that undispensed ones can
                // be voided, and saves those deletions. Inside the transaction it also inserts the
                // new dispensing records built in this call.
                EntityDAO.His.Inpatient.InHosLeechdomRecordDAO getinhosrecordstatedao = new EntityDAO.His.Inpatient.InHosLeechdomRecordDAO(access);
                // isstoporder is set only by the auto-stop pass. Its one use is the check that
                // refuses a call asking for auto stop and reorganise together.
                bool isstoporder = false;
                // haveadd is set by either detection pass and gates the whole stop block. While it
                // stays false, no stored order is loaded, stopped or renumbered.
                bool haveadd = false;
                // remarkcz marks the reorganise case. After stopping, it chooses the step that
                // copies the stopped orders into new orders and drops the reorganise glossary
                // order.
                bool remarkcz = false;
                // hasunchanged starts false and is set only by the auto-stop detection pass. That
                // pass stops at its first auto-stop hit, so rows after the hit are not inspected.
                // With no hit, every row is inspected.
                bool hasunchanged = false;
                // The current-admission mark comes from the first row. The reorganise step uses it
                // to ask for the next free parent number.
                string cmParameters = entityData.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString().Trim();
                log.Info("---go2");
                // This is the stop point. Stored orders whose PARENTNO is at or below it are
                // stopped. It stays 0 when no glossary row matched, but then haveadd is false and
                // nothing reads it.
                int zdztparentno = 0; //保存停止的医嘱号
                // The first pass only looks for an "auto stop" glossary item among the changed
                // rows and records its parent number. It stops at the first hit, so only one stop
                // point is honoured per call.
                foreach (DataRow pendingDR in entityData.Tables[0].Rows)
                {
                    // This flag records whether any row arrived Unchanged. It decides below
                    // whether rows are re-marked after AcceptChanges.
                    if (pendingDR.RowState == DataRowState.Unchanged)
                    {
                        hasunchanged = true;
                    }
                    if (pendingDR["MEDORDTYPE"].ToString().Trim() == "医嘱术语")
                    {
                        //判断医嘱术语有没有相关停止的信息
                        if (pendingDR.RowState == System.Data.DataRowState.Modified)
                        {
                            // In this pass only Modified glossary rows count as stop requests. An
                            // Unchanged glossary row in the set triggers nothing here.
                            if (medordglossarydao.IsAuotoStop(pendingDR["ITEMNO"].ToString().Trim()).Trim() == "自动停止")
                            {
                                haveadd = true;
                                isstoporder = true;
                                // The parent number of the auto-stop glossary order itself becomes
                                // the stop point. That order and every order with a lower parent
                                // number fall inside the range. A DBNull or non-numeric PARENTNO
                                // throws and aborts the call before anything is written.
                                zdztparentno = Convert.ToInt32(pendingDR["PARENTNO"]);
                                // break leaves the loop at the first auto-stop row. A second
                                // auto-stop row in the same call is therefore ignored, and its
                                // parent number never becomes the stop point.
                                break;
                            }
                        }
                    }
                }

                log.Info("---go3");
                // The second pass looks for a "reorganise" glossary item in the same way. It
                // overwrites zdztparentno, so the stop point is the reorganise order's parent
                // number when one is present.
                foreach (DataRow pendingDR in entityData.Tables[0].Rows)
                {

                    if (pendingDR["MEDORDTYPE"].ToString().Trim() == "医嘱术语")
                    {
                        //判断医嘱术语有没有相关停止的信息
                        if (pendingDR.RowState == System.Data.DataRowState.Modified)
                        {
                            // This is the same lookup as in the auto-stop pass, now matching the
                            // reorganise kind. Unchanged glossary rows are again ignored.
                            if (medordglossarydao.IsAuotoStop(pendingDR["ITEMNO"].ToString().Trim()).Trim() == "重整")
                            {
                                haveadd = true;
                                // When only a reorganise row is present, this is the single source
                                // of the stop point. If an auto-stop row was also found, the call
                                // is refused just below, before the value is used.
                                zdztparentno = Convert.ToInt32(pendingDR["PARENTNO"]);
                                remarkcz = true;
                                // As in the first pass, only the first reorganise row is honoured,
                                // and later ones are skipped.
                                break;
                            }
                        }
                    }
                }
                log.Info("---go3");
                // If both kinds appear in one call, it is refused. The two paths share
                // zdztparentno and would otherwise stop different ranges.
                if (isstoporder && remarkcz)
                {
                    // The refusal comes before any stored order is loaded or written, so nothing
                    // has changed in storage when this exception leaves the method.
                    throw new Sylatro.ExceptionManagement.LogonException(" 医嘱术语中类型为“自动停止”和“重整医嘱”不能同时执行。");
                }
                log.Info("---go4");

                #region 自动停止

                // haveadd is set only when a changed glossary row of either kind was found.
                // Without one, the whole stop and reorganise block is skipped.
                if (haveadd == true)
                {
                    // The next line replaces this DataSet with a schema clone of the incoming set.
                    // Stored orders are then imported into it, so their columns must fit the
                    // incoming order schema.
                    DataSet temporarydataset = new DataSet();
                    // The clone has the same schema as the incoming set but no rows. It collects
                    // the patient's orders that are about to be stopped.
                    temporarydataset = entityData.Clone();

                    // All long-term orders of the patient are loaded by the first row's INHOSID.
                    // The rest of the stop block, including voiding and reorganise, sits inside
                    // the count check below, so none of it runs when the patient has no stored
                    // orders.
                    DataSet avi = longMedOrderdao.FindMedOrdByInHosID(entityData.Tables[0].Rows[0]["INHOSID"].ToString().Trim());
                    //为长期医嘱表添加数据
                    if (avi.Tables[0].Rows.Count > 0)
                    {
                        // Every stored order whose PARENTNO is at or below the stop point is
                        // copied for stopping. For example, with a stop point of 12, orders 3, 7
                        // and 12 are stopped and order 15 is left running.
                        foreach (DataRow mdr in avi.Tables[0].Rows)
                        {
                            // Both branches select stored orders with the same PARENTNO limit.
                            // Reorganise and plain auto stop therefore take the same set of orders
                            // and differ only in what happens after stopping.
                            if (remarkcz)  //重整医嘱的情况
                            {
                                if (Convert.ToInt32(mdr["PARENTNO"]) <= zdztparentno)
                                {
                                    // ImportRow keeps the stored row's values and row state. The
                                    // copy starts Unchanged and becomes Modified only when stop
                                    // fields are set on it further down.
                                    temporarydataset.Tables[0].ImportRow(mdr);
                                }
                            }
                            else
                            {
                                if (Convert.ToInt32(mdr["PARENTNO"]) <= zdztparentno)
                                {
                                    temporarydataset.Tables[0].ImportRow(mdr);

                                }
                            }
                            // An incoming row that is being stopped must not also be executed
                            // today. It is marked as executed once, deleted from the incoming set,
                            // and the inner loop ends after the first match.
                            foreach (DataRow entityDR in entityData.Tables[0].Rows)
                            {
                                DataRow innerdr = (DataRow)entityDR;
                                // PARENTNO is compared as text on both sides. Each stored row
                                // looks for the first incoming row with the same parent number.
                                // For incoming rows ordered 12/1 then 12/2, stored 12/1 pairs with
                                // incoming 12/1; once that row is removed, stored 12/2 pairs with
                                // incoming 12/2.
                                if (mdr["PARENTNO"].ToString() == innerdr["PARENTNO"].ToString())
                                {
                                    // Only stored rows inside the stop range consume an incoming
                                    // row. An incoming order above the stop point stays in the set
                                    // and is executed normally later in this call.
                                    if (Convert.ToInt32(mdr["PARENTNO"]) <= zdztparentno)
                                    {
                                        longMedOrderdao.UpdateExectimesCZ(mdr["INHOSID"].ToString(), mdr["PARENTNO"].ToString(), OperatorID);
                                        // The filter returns every imported row with this
                                        // PARENTNO. For a group with several children, only dr[0],
                                        // the first of them in the clone, gets EXECTIMES 1 here.
                                        DataRow[] dr = temporarydataset.Tables[0].Select("PARENTNO='" + mdr["PARENTNO"].ToString() + "'");
                                        // Select returns the row just imported for this PARENTNO.
                                        // Setting EXECTIMES to 1 keeps the stored copy consistent
                                        // with UpdateExectimesCZ.
                                        dr[0]["EXECTIMES"] = 1;
                                        innerdr.Delete();
                                        // AcceptChanges on the deleted row drops it for good and
                                        // leaves every other row in its state, so the later stages
                                        // that only handle Modified rows still see them.
                                        innerdr.AcceptChanges();
                                        // break is also needed because the deleted row has just
                                        // left the Rows collection being enumerated. Moving on in
                                        // the same foreach would throw on the next step.
                                        break;
                                    }

                                }
                            }
                        }
                        log.Info("---go5");
                        // When every row arrived as Modified, BeginEdit and EndEdit re-mark the
                        // remaining rows as edited. This lets the pricing and execution stages
                        // still pick them up. When some rows were Unchanged on purpose, this step
                        // is skipped so those rows keep their state.
                        if (!hasunchanged)
                        {
                            foreach (DataRow dr in entityData.Tables[0].Rows)
                            {
                                dr.BeginEdit();
                                dr.EndEdit();
                            }
                        }
                        log.Info("---go6");
                        //判断是否具有医生停嘱权限
                        string operatorkind = "";
                        // Only the operator's work-kind text decides who may stop orders. An empty
                        // or null result means the operator number is unknown and aborts the call.
                        operatorkind = operatordao.FindWorkKindByOperatorNO(OperatorID);
                        // The empty test runs first. Comparing a null string with "" does not
                        // throw, so a null result reaches the second test, and both cases lead to
                        // the same refusal.
                        if (operatorkind == "" || operatorkind == null)
                        {
                            // The message includes the operator number, so the user can see which
                            // login had no staff record.
                            throw new Sylatro.ExceptionManagement.LogonException("没有找到该操作员编号是【" + OperatorID + "】的人员信息!");
                        }
                        // A work kind containing either doctor title stops the orders as the
                        // stopping doctor. Only STOPDOCTORID and STOPDATE are written.
                        if (operatorkind.IndexOf("医生") >= 0|| operatorkind.IndexOf("医师") >= 0)
                        {
                            // Each stopped order is edited here, so every row in the clone becomes
                            // Modified and goes out in the single update below, whether or not it
                            // was one of the incoming rows.
                            foreach (DataRow dr in temporarydataset.Tables[0].Rows)
                            {
                                dr.BeginEdit();
                                dr["STOPDOCTORID"] = OperatorID;
                                dr["STOPDATE"] = dt;
                                dr.EndEdit();


                                // Attached orders hang off the first child of a group, so only
                                // CHILDNO 1 rows stop their attachments. Attachments share the
                                // same stop time.
                                if (dr["CHILDNO"].ToString() == "1")
                                {
                                    // A leader's attachments are saved right away, before the
                                    // stopped orders themselves are written further down. They
                                    // receive the same dt as their leader.
                                    DataSet ds = ltaleechoxdao.FindAttMedOrd(dr["INHOSID"].ToString(), Convert.ToInt32(dr["PARENTNO"]));
                                    foreach (DataRow ddr in ds.Tables[0].Rows)
                                    {
                                        ddr.BeginEdit();
                                        ddr["STOPDATE"] = dt;
                                        ddr.EndEdit();
                                    }
                                    // GetChanges on the table returns null when the leader has no
                                    // attachments, so the DAO is not called with nothing to save.
                                    if (ds.Tables[0].GetChanges() != null)
                                        ltaleechoxdao.updateEntity(ds);
                                }
                            }
                        }//判断是否具有医生权限
                        else if (operatorkind.IndexOf("护士") >= 0)
                        {
                            // A work kind containing both a doctor title and the nurse title never
                            // reaches this branch, because the doctor test runs first.
                            foreach (DataRow dr in temporarydataset.Tables[0].Rows)
                            {
                                dr.BeginEdit();
                                // DBNull.ToString() returns "", so this test treats a missing stop
                                // doctor and an empty one alike. A stop doctor already on the row
                                // is kept.
                                if (dr["STOPDOCTORID"].ToString() == "")
                                {
                                    // The ordering doctor becomes the stop doctor, so a stop
                                    // entered by a nurse still names a doctor on the order.
                                    dr["STOPDOCTORID"] = dr["MEDORDDOCTORID"];
                                }
                                if (dr["STOPDOCDATE"].ToString() == "")
                                {
                                    dr["STOPDOCDATE"] = dt;
                                }
                                // Unlike the doctor fields above, the stopping nurse and STOPDATE
                                // are always overwritten with this operator and this call's time.
                                dr["STOPNURSEID"] = OperatorID;
                                dr["STOPDATE"] = dt;
                                dr.EndEdit();


                                if (dr["CHILDNO"].ToString() == "1")
                                {
                                    DataSet ds = ltaleechoxdao.FindAttMedOrd(dr["INHOSID"].ToString(), Convert.ToInt32(dr["PARENTNO"]));
                                    foreach (DataRow ddr in ds.Tables[0].Rows)
                                    {
                                        ddr.BeginEdit();
                                        ddr["STOPDATE"] = dt;
                                        ddr.EndEdit();
                                    }
                                    if (ds.Tables[0].GetChanges() != null)
                                    {
                                        ltaleechoxdao.updateEntity(ds);
                                    }
                                }
                            }

                        }//判断护士权限
                        else
                        {
                            // Any other work kind is refused before any stop field is set on the
                            // clone or any stopped order or attachment is saved.
                            throw new Sylatro.ExceptionManagement.LogonException("您没有停止医嘱的权限!");
                        }
                        log.Info("---go7");
                        // One update saves all stopped orders at once. It carries the stop fields
                        // set in the chosen branch, and EXECTIMES 1 on rows that were paired with
                        // incoming ones.
                        longMedOrderdao.updateEntity(temporarydataset);
                        log.Info("---go8");

                        // When the pharmacy dispensing-and-charging option is on, dispensing
                        // records for the stopped orders that were never handed out
                        // (SENDLEECHDOMMARK "0") are deleted. Records already dispensed are left
                        // in place.
                        if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["是否启用药房发药记账配置"].DefaultValue.Trim() == "1")
                        {
                            // Voiding covers every stopped order in the clone, including stored
                            // orders that were never part of the incoming set.
                            foreach (DataRow dr in temporarydataset.Tables[0].Rows)
                            {

                                // A new DAO is made per stopped order, and all of them share the
                                // open data access.
                                EntityDAO.His.Doctor.LTMedOrdExecDAO ltmedordexecdao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                                DataSet execinfodataset = new DataSet();
                                DataSet leechdomrecorddataset = new DataSet();
                                DataSet inhosrecordstatedataset = new DataSet();

                                string inhosid = dr["INHOSID"].ToString();
                                // These fields are read from the stopped row and must be numeric.
                                // A DBNull value throws and aborts the call here.
                                int currentmark = Convert.ToInt32(dr["CURRENTINHOSMARK"]);
                                int parentno = Convert.ToInt32(dr["PARENTNO"]);
                                int subno = Convert.ToInt32(dr["CHILDNO"]);
                                // The execution rows returned carry DETAILACCOUNTID. That is the
                                // link used below to find the matching dispensing records.
                                execinfodataset = ltmedordexecdao.FindExecInfoForInvalid(inhosid, currentmark, parentno, subno);

                                #region 作废查询该药品的信息更新但未发药信息

                                // The type test sits inside this loop, so it runs again for each
                                // execution row of the same order and gives the same answer every
                                // time.
                                foreach (DataRow execdr in execinfodataset.Tables[0].Rows)
                                {

                                    // Only drug and material order types have dispensing records
                                    // to void. Other types are passed over, even when execution
                                    // rows exist for them.
                                    if (dr["MEDORDTYPE"].ToString().IndexOf("医材") >= 0 ||dr["MEDORDTYPE"].ToString().IndexOf("中草药")>=0
                                       ||dr["MEDORDTYPE"].ToString().IndexOf("中成药")>=0 ||dr["MEDORDTYPE"].ToString().IndexOf("西药费")>=0 
                                       ||dr["MEDORDTYPE"].ToString().IndexOf("药品费")>=0)
                                    {
                                        //有药品的情况
                                        leechdomrecorddataset = getinhosrecordstatedao.FindLeechdomInfoByAccountID(inhosid, currentmark, execdr["DETAILACCOUNTID"].ToString());
                                        // Deleting by index inside the loop works because Delete
                                        // on a row that was not newly added only marks it Deleted.
                                        // The row count and the indexes stay the same while the
                                        // loop runs.
                                        for (int i = 0; i < leechdomrecorddataset.Tables[0].Rows.Count; i++)
                                        {
                                            if (leechdomrecorddataset.Tables[0].Rows[i]["SENDLEECHDOMMARK"].ToString() == "0")
                                            {
                                                leechdomrecorddataset.Tables[0].Rows[i].Delete();
                                            }
                                        }
                                        // When no record carried mark "0", GetChanges returns null
                                        // and no update is sent.
                                        if (leechdomrecorddataset.GetChanges() != null)
                                        {
                                            getinhosrecordstatedao.updateEntity(leechdomrecorddataset);
                                        }
                                    }
                                }

                                #endregion
                                #region 作废附属医嘱
                                // The attachments of a stopped group leader have their undispensed
                                // drug records voided the same way.
                                if (dr["CHILDNO"].ToString() == "1")
                                {
                                    DataSet ds = new DataSet();
                                    // The attachments are read again from storage, so they include
                                    // any stop date just saved for them in the doctor or nurse
                                    // branch.
                                    ds = ltaleechoxdao.FindAttMedOrd(dr["INHOSID"].ToString(), Convert.ToInt32(dr["PARENTNO"]));
                                    foreach (DataRow ddr in ds.Tables[0].Rows)
                                    {
                                        // One attachment execution DAO is made per attachment, on
                                        // the same data access.
                                        EntityDAO.His.Doctor.LTAttMedOrdExecDAO leechoxdao = new  EntityDAO.His.Doctor.LTAttMedOrdExecDAO(access);
                                        DataSet dsml = new DataSet();
                                        DataSet dsml1 = new DataSet();
                                        DataSet dsml2 = new DataSet();
                                        string invar = ddr["INHOSID"].ToString();
                                        int currentmarkl = Convert.ToInt32(ddr["CURRENTINHOSMARK"]);
                                        int parentnol = Convert.ToInt32(ddr["PARENTNO"]);
                                        // ATTACHNO picks the attachment within its group. Together
                                        // with patient, admission mark and parent number, it
                                        // selects that attachment's execution rows.
                                        int attachno = Convert.ToInt32(ddr["ATTACHNO"]);
                                        dsml = leechoxdao.FindAttExecInfoForInvalid(invar, currentmarkl, parentnol, attachno);

                                        #region 更新作废药品信息

                                        foreach (DataRow execdr in dsml.Tables[0].Rows)
                                        {
                                            // The attachment's own MEDORDTYPE decides whether it
                                            // has dispensing records to void, independent of its
                                            // leader's type.
                                            if (ddr["MEDORDTYPE"].ToString().IndexOf("医材") >= 0 || ddr["MEDORDTYPE"].ToString().IndexOf("中草药")>= 0
                                               || ddr["MEDORDTYPE"].ToString().IndexOf("中成药") >=0 || ddr["MEDORDTYPE"].ToString().IndexOf("西药费")>= 0
                                               || ddr["MEDORDTYPE"].ToString().IndexOf("药品费")>=0)
                                            {
                                                
                                                dsml1 = getinhosrecordstatedao.FindLeechdomInfoByAccountID(invar, currentmarkl, execdr["DETAILACCOUNTID"].ToString());
                                                // This is the same in-place deletion as for main
                                                // orders, so dispensed records are left in storage
                                                // untouched.
                                                for (int i = 0; i < dsml1.Tables[0].Rows.Count; i++)
                                                {
                                                    if (dsml1.Tables[0].Rows[i]["SENDLEECHDOMMARK"].ToString() == "0")
                                                    {
                                                        dsml1.Tables[0].Rows[i].Delete();
                                                    }
                                                }
                                                if (dsml1.GetChanges() != null)
                                                {
                                                    getinhosrecordstatedao.updateEntity(dsml1);
                                                }
                                            }
                                        }
                                        #endregion
                                    }
                                }

                                #endregion
                            }
                        }
                        log.Info("---go9");
                        #region 重整(将停止的医嘱加入到临时医嘱中)

                        // Reorganising copies every stopped order into a new block of orders that
                        // starts now, with fresh parent numbers. The history is closed and the
                        // current prescription continues under new numbers.
                        if (remarkcz)
                        {
                            // childno counts the children inside the new group being built. Every
                            // row that opens a group resets it.
                            int childno = 1;
                            // aadv has the stored-order schema and receives only the renumbered
                            // group leaders. It is then handed to the automatic attached-order
                            // builder.
                            DataTable aadv = avi.Tables[0].Clone();
                            // The starting parent number is taken from the DAO for this admission.
                            // Each row that begins a new group adds one to it.
                            int parentno = Convert.ToInt32(longMedOrderdao.FindLongTermMedOrdParentNo(avi.Tables[0].Rows[0]["INHOSID"].ToString().Trim(), cmParameters));


                            // The first row is given a start time if it has none. That makes it
                            // always open a new group, so childno and parentno are set before any
                            // row without a start time is numbered.
                            string starttimestring = temporarydataset.Tables[0].Rows[0]["STARTTIME"].ToString();
                            // The first group opened takes the DAO value plus one, because
                            // parentno is raised before it is used. With a DAO value of 100 the
                            // first leader becomes 101/1, as in the example below.
                            if (starttimestring == "")
                            {
                                // Only emptiness matters for the test below. When this row opens a
                                // group, its STARTTIME is overwritten with dt anyway.
                                temporarydataset.Tables[0].Rows[0]["STARTTIME"] = dt.ToString();
                            }
                            // Rows are visited in the order they were imported, which follows the
                            // patient's stored orders. That order decides which rows become
                            // leaders and which become their children.
                            foreach (DataRow drm in temporarydataset.Tables[0].Rows)
                            {
                                // Glossary rows of any other kind, an auto-stop item for example,
                                // fall through and are copied forward like ordinary orders.
                                if (drm["MEDORDTYPE"].ToString().Trim() == "医嘱术语")
                                {                             
                                    // The reorganise glossary order itself is not carried over. It
                                    // is counted as executed and removed.
                                    if (medordglossarydao.IsAuotoStop(drm["ITEMNO"].ToString().Trim()).Trim() == "重整")
                                    {
                                        // The stored reorganise order is updated through the DAO
                                        // by patient and parent number. Only its in-memory copy is
                                        // deleted next, so no new order is created for it.
                                        longMedOrderdao.UpdateExectimesCZ(drm["INHOSID"].ToString(), drm["PARENTNO"].ToString(), OperatorID);
                                        // Every row of the clone was edited in the stop step, so
                                        // Delete marks this one Deleted without removing it, and
                                        // the foreach can go on. The AcceptChanges before the
                                        // insert is what drops it.
                                        drm.Delete();
                                        // continue is needed because reading any column of a
                                        // Deleted row throws.
                                        continue;
                                    }
                                }
                        
                                // A row with no STARTTIME is a later child of the group opened
                                // above it. It takes the same parentno and the next childno. For
                                // example, rows with start times [t, empty, empty, t] become
                                // 101/1, 101/2, 101/3 and 102/1.
                                if (drm["STARTTIME"].ToString()=="")
                                {
                                    drm.BeginEdit();
                                    // A child keeps the current group's number. Before any row has
                                    // opened a group, this is the DAO value itself.
                                    drm["PARENTNO"] = parentno;
                                    drm["CHILDNO"] = childno;
                                    drm["OCCURDATE"] = dt;
                                    // ISSENDLEECHDOM is reset because the charging total treats
                                    // "1" as already dispensed, and with pharmacy charging on, the
                                    // dispensing step writes records only for "0". A copy left at
                                    // "1" would be missing from both.
                                    drm["ISSENDLEECHDOM"] = 0;
                                    drm["INVALIDMARK"] = 0;
                                    // The stop fields set moments ago are cleared on the copy, so
                                    // the new order runs with no end, while the stored original
                                    // keeps the stop date saved above.
                                    drm["STOPDATE"] = System.DBNull.Value;
                                    drm["LSTEXECDATE"] = System.DBNull.Value;
                                    // Execution, stop and confirmation stamps are cleared so the
                                    // copy starts life as a new, unexecuted order.
                                    drm["LSTEXECDATE"] = System.DBNull.Value;
                                    drm["EXECTIMES"] = 0;
                                    drm["STOPDOCTORID"] = System.DBNull.Value;
                                    drm["STOPNURSEID"] = System.DBNull.Value;
                                    drm["STOPDOCDATE"] = System.DBNull.Value;
                                    drm["ISAFFIRM"] = 0;
                                    drm["AFFIRMTIME"] = System.DBNull.Value;
                                    // NOTE is joined as an object plus a string. DBNull prints as
                                    // "", so a missing note becomes the suffix alone, with its
                                    // leading space.
                                    drm["NOTE"] = drm["NOTE"] + " 重整医嘱";
                                    drm.EndEdit();
                                    // childno rises after use, so the next row without a start
                                    // time becomes the following child of the same group.
                                    childno++;
                                }
                                else
                                {
                                    // parentno rises before use, so each row with a start time
                                    // opens the next number in the new block.
                                    parentno = parentno + 1;
                                    childno = 1;
                                    drm.BeginEdit();
                                    drm["PARENTNO"] = parentno;
                                    // A leader's start time is replaced by now even when it
                                    // already had one, so the whole reorganised block starts at
                                    // this call's time.
                                    drm["STARTTIME"] = dt;
                                    drm["OCCURDATE"] = dt;
                                    drm["CHILDNO"] = childno;
                                    drm["ISSENDLEECHDOM"] = 0;
                                    drm["INVALIDMARK"] = 0;
                                    drm["STOPDATE"] = System.DBNull.Value;
                                    drm["LSTEXECDATE"] = System.DBNull.Value;
                                    drm["LSTEXECDATE"] = System.DBNull.Value;
                                    drm["EXECTIMES"] = 0;
                                    drm["STOPDOCTORID"] = System.DBNull.Value;
                                    drm["STOPNURSEID"] = System.DBNull.Value;
                                    drm["STOPDOCDATE"] = System.DBNull.Value;
                                    drm["ISAFFIRM"] = 0;
                                    drm["AFFIRMTIME"] = System.DBNull.Value;
                                    drm["NOTE"] = drm["NOTE"] + " 重整医嘱";

                                    drm.EndEdit();

                                    // childno becomes 2 here, so the first row without a start
                                    // time after a leader is numbered as child 2.
                                    childno = 1 + childno;
                                }
                                // Only group leaders are collected. They are the rows that may get
                                // automatic attached orders.
                                if ( drm["CHILDNO"].ToString()=="1")
                                {
                                    // This reads the new CHILDNO, so only rows that just opened a
                                    // group are collected. ImportRow copies the row as it now
                                    // stands, with its new numbers.
                                    aadv.ImportRow(drm);
                                }
                                
                            }

                            // This rules object is used only to build automatic attached orders.
                            // It is given the open data access so that its reads run on this
                            // connection.
                            BusinessRules.His.Doctor.LongTermMedOrdRules ruls = new BusinessRules.His.Doctor.LongTermMedOrdRules();
                            // A configuration value chooses between the two builders of automatic
                            // attached orders. Any value other than "1" or "0" adds no
                            // attachments.
                            if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["是否启用新自动附属医嘱"].DefaultValue == "1")
                            {
                                // Unlike the older builder, the new one also receives the ward
                                // office found at the start.
                                ltaleechoxdao.insertEntity(ruls.AddAutoMedOrdNew(aadv, inHosOfficeID,access));
                            }
                            else if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["是否启用新自动附属医嘱"].DefaultValue == "0")
                            {
                                ltaleechoxdao.insertEntity(ruls.AddAutoMedOrd(aadv, access));
                            }

                            // AcceptChanges removes the deleted reorganise rows before the insert.
                            // Those rows never reach the new-order insert.
                            temporarydataset.AcceptChanges();
                            // The attachments built from the new leaders are inserted first and
                            // the renumbered orders second. Both depend on the parent numbers
                            // assigned above.
                            longMedOrderdao.insertEntity(temporarydataset);
                        }

                        #endregion
                    }
                }
                #endregion
                #endregion
                #endregion

                #region 更新药品实际金额
                log.Info("---go10");

                // returndata holds one execution row per package line, dose or placeholder. Its
                // rows keep temporary detail account IDs until the transaction swaps in real ones,
                // and the same object is returned to the caller.
                EntityData.His.Doctor.LTMedOrdExecData returndata = new EntityData.His.Doctor.LTMedOrdExecData();
                // If every incoming row was consumed by stopping, there is nothing to execute. An
                // empty result is returned without opening the execution transaction.
                if (entityData.Tables[0].Rows.Count == 0)
                {
                    // Returning here still runs the outer finally, which closes the connection. No
                    // transaction has begun on this path.
                    return returndata;
                }

                // These four DAOs serve only repricing. They supply the catalogue for drugs, the
                // order package summary for main exam and nursing items, the attachment list, and
                // the per-item summary for attached exam and nursing items.
                EntityDAO.His.Common.CodexChildDAO codeDao = new EntityDAO.His.Common.CodexChildDAO(access);
                EntityDAO.His.Doctor.LTAttMedOrdDAO ltAttMedOrdDao = new EntityDAO.His.Doctor.LTAttMedOrdDAO(access);
                EntityDAO.His.Common.MedordMainDAO medicareDao = new EntityDAO.His.Common.MedordMainDAO(access);
                EntityDAO.His.Common.SummaryInfoDAO infoDao = new EntityDAO.His.Common.SummaryInfoDAO(access);

                log.Info("---开始更新药品实际金额11");
                // All attached orders for the patient are loaded once here. They are repriced
                // below and saved later in the transaction.
                DataSet ltAttMedOrds = ltAttMedOrdDao.FindAttMedOrd(entityData.Tables[0].Rows[0]["INHOSID"].ToString());

                // Every incoming row is visited, Unchanged ones included, because the attachment
                // repricing below runs whatever the parent's state.
                foreach (DataRow ltMedOrderDr in entityData.Tables[0].Rows)
                {
                    // Only rows being executed now (Modified) are repriced. Unchanged rows keep
                    // their stored prices.
                    if (ltMedOrderDr.RowState == DataRowState.Modified)
                    {
                        // Only the exact types "药品费" and "中草药" are repriced on main orders. Other
                        // drug types such as "中成药" or "西药费", and materials, keep the price they
                        // arrived with.
                        if (ltMedOrderDr["MEDORDTYPE"].ToString() == "药品费" || ltMedOrderDr["MEDORDTYPE"].ToString() == "中草药")
                        {
                            // The raw ITEMNO value is passed, not a trimmed string. A missing
                            // catalogue entry refuses the whole call.
                            DataSet dsMedicine = codeDao.FindByPrimaryKey(ltMedOrderDr["ITEMNO"]);
                            if (dsMedicine.Tables[0].Rows.Count == 0)
                                throw new LogonException("没有找到药品编号是[" + ltMedOrderDr["ITEMNO"].ToString() + "]的药品信息");
                            // Drug price is taken from the catalogue retail price. When it
                            // differs, PAYSUM is recomputed as price × amount × dose count,
                            // rounded to 2 places. For example, 1.235 × 2 × 3 = 7.41.
                            decimal medprice = Convert.ToDecimal(dsMedicine.Tables[0].Rows[0]["RETAILPRICE"]);
                            // The test is exact decimal equality, so any difference, however
                            // small, rewrites both UNITPRICE and PAYSUM. An equal price leaves the
                            // row's state as it was.
                            if (Convert.ToDecimal(ltMedOrderDr["UNITPRICE"]) != medprice)
                            {                                
                                ltMedOrderDr.BeginEdit();
                                ltMedOrderDr["UNITPRICE"] = medprice;
                                ltMedOrderDr["PAYSUM"] = DecimalRound.Round(medprice * Convert.ToDecimal(ltMedOrderDr["AMOUNT"]) * Convert.ToDecimal(ltMedOrderDr["DOSECOUNT"]), 2);
                                ltMedOrderDr.EndEdit(); 
                            }
                        }
                        if (ltMedOrderDr["MEDORDTYPE"].ToString() == "检查化验" || ltMedOrderDr["MEDORDTYPE"].ToString() == "护理项目")
                        {
                            // Main exam and nursing prices come from the order package summary,
                            // while attached ones below come from the item summary DAO. The two
                            // lookups read different sources.
                            DataSet dsmedicare = medicareDao.FindSummaryInfoByMedOrdID(ltMedOrderDr["ITEMNO"].ToString());
                            if (dsmedicare.Tables[0].Rows.Count == 0)
                                throw new LogonException("没有找到相关检验号是[" + ltMedOrderDr["ITEMNO"].ToString() + "]的药品信息");
                            decimal medprice = 0;
                            // An exam or nursing item costs the sum of its package lines. For
                            // example, lines 5.00 × 1 and 2.50 × 2 give a unit price of 10.00, and
                            // an amount of 3 gives a PAYSUM of 30.00.
                            foreach (DataRow dr in dsmedicare.Tables[0].Rows)
                            {
                                // The package total restarts at zero for each order and is not
                                // rounded. Rounding happens only when PAYSUM is worked out.
                                medprice = medprice + Convert.ToDecimal(dr["UNITPRICE"]) * Convert.ToInt32(dr["AMOUNT"]);
                            }
                            if (Convert.ToDecimal(ltMedOrderDr["UNITPRICE"]) != medprice)
                            {
                                decimal medpricesum = DecimalRound.Round(medprice * Convert.ToDecimal(ltMedOrderDr["AMOUNT"]), 2);
                                
                                
                                ltMedOrderDr.BeginEdit();
                                ltMedOrderDr["UNITPRICE"] = medprice;
                                ltMedOrderDr["PAYSUM"] = medpricesum;
                                ltMedOrderDr.EndEdit();
                            }
                        }
                    }
                    // The attachments of the same parent number are repriced even when the parent
                    // row itself is not being executed. Rows already deleted are skipped, because
                    // reading a deleted row throws.
                    DataRow[] dds = ltAttMedOrds.Tables[0].Select("PARENTNO = '" + ltMedOrderDr["PARENTNO"].ToString().Trim() + "'");
                    // The filter matches the loaded attachments on PARENTNO alone. That table was
                    // loaded for the first row's patient, so all incoming rows are treated as that
                    // patient's orders, as everywhere else in this method.
                    for (int i = 0; i < dds.Length; i++)
                    {
                        DataRow ddr = dds[i];
                        if (ddr.RowState == DataRowState.Deleted)
                            continue;
                        // Attachment drugs and materials are priced by retail price × amount only,
                        // with no dose count.
                        if (ddr["MEDORDTYPE"].ToString() == "药品费" || ddr["MEDORDTYPE"].ToString() == "中草药" || ddr["MEDORDTYPE"].ToString() == "医材费")
                        {
                            // Attached drugs and materials are checked against the catalogue like
                            // main drugs. A missing item refuses the call.
                            DataSet dsMedicine = codeDao.FindByPrimaryKey(ddr["ITEMNO"]);
                            if (dsMedicine.Tables[0].Rows.Count == 0)
                                throw new LogonException("没有找到药品编号是[" + ddr["ITEMNO"].ToString() + "]的药品信息");
                            decimal medprice = Convert.ToDecimal(dsMedicine.Tables[0].Rows[0]["RETAILPRICE"]);
                            if (Convert.ToDecimal(ddr["UNITPRICE"]) != medprice)
                            {
                                ddr.BeginEdit();
                                ddr["UNITPRICE"] = medprice;
                                ddr["PAYSUM"] = DecimalRound.Round(medprice * Convert.ToDecimal(ddr["AMOUNT"]), 2);
                                ddr.EndEdit();
                            }
                        }
                        // Unlike main orders, an attached exam or nursing item takes the first
                        // summary row's unit price as it is, with no summing of package lines.
                        if (ddr["MEDORDTYPE"].ToString() == "检查化验" || ddr["MEDORDTYPE"].ToString() == "护理项目")
                        {
                            DataSet dsmedicare = infoDao.FindByItemID(ddr["ITEMNO"].ToString());
                            if (dsmedicare.Tables[0].Rows.Count == 0)
                                throw new LogonException("没有找到相关检验号是[" + ddr["ITEMNO"].ToString() + "]的药品信息");
                            decimal medprice = Convert.ToDecimal(dsmedicare.Tables[0].Rows[0]["UNITPRICE"]);
                            // The new total is worked out before the comparison but written only
                            // when the price changed. For example, a price of 8.00 with AMOUNT 2
                            // gives 16.00.
                            decimal medpricesum = DecimalRound.Round(medprice * Convert.ToDecimal(ddr["AMOUNT"]), 2);
                            if (Convert.ToDecimal(ddr["UNITPRICE"]) != medprice)
                            {
                                ddr.BeginEdit();
                                ddr["UNITPRICE"] = medprice;
                                ddr["PAYSUM"] = medpricesum;
                                ddr.EndEdit();
                            }
                        }
                    }
                }
                #endregion
                log.Info("---2");
                // "When to deduct stock" set to "1" deducts at execution, below. "2" is handled by
                // the admixture dispensing method.
                string execMark = Sylatro.Framework.Common.SystemInfo.SystemConfigs["何时减库存"].DefaultValue.Trim();
                // A value of "1" moves drug billing to the pharmacy. It decides ISCHARGE, limits
                // which main-order dispensing rows are written, takes drug PAYSUM back out of the
                // running total and filters drug charges out before the insert.
                string isPharmacyCharge = Sylatro.Framework.Common.SystemInfo.SystemConfigs["是否启用药房发药记账配置"].DefaultValue.Trim();
                // Only "0" sends a newborn's charges, dispensing and balance change to the
                // mother's record. Any other value keeps them on the newborn.
                string motherAndBabyIsSplitPrint = Sylatro.Framework.Common.SystemInfo.SystemConfigs["母亲和新生儿发票是否分开打印"].DefaultValue.Trim();
                //保存单子类型变量
                string type = "";
                // type and execType are shared by main orders and attachments. Every branch sets
                // them before use, and a type of "" means no charge row is written.
                string execType = "";
                //数量
                decimal Amount = 0;
                // On the drug path, Amount and unitprice are reset to 0 and copied into the charge
                // row. Drug charges therefore carry AMOUNT 0 and UNITPRICE 0, and their value sits
                // in MONEY.
                decimal unitprice = 0;
                //ItemID
                string ItemID = "";
                decimal whooleprice = 0, retailprice=0, buyprice=0;//批发价，零售价，采购价
                // detailaccountid is a running temporary key inside this call, starting at 1. Each
                // charge row takes the next value, and the dispensing and execution rows built
                // right after it copy that same value.
                int detailaccountid = 0;
                //保存金额变量
                decimal paysum = 0;
                // orderid numbers the charge rows and detailorderid the dispensing rows, each
                // counting from 1 within this call.
                int orderid = 0, detailorderid=0;
                // has stays true until the current order writes at least one execution row. An
                // order that ends with has still true gets a placeholder execution row.
                bool has = true;
                //声明DAO变量
                EntityDAO.His.Common.CodexChildDAO ccdao = new EntityDAO.His.Common.CodexChildDAO(access);
                // These DataSets are filled entirely in memory during the loop below. They are
                // written together only inside the transaction.
                EntityData.His.Inpatient.InHosChargeDetailData inHosChargeDetailData = new EntityData.His.Inpatient.InHosChargeDetailData();
                EntityData.His.Inpatient.InHosLeechdomRecordData inHosLeechdomRecordData = new EntityData.His.Inpatient.InHosLeechdomRecordData();
                EntityData.His.Inpatient.InHosLeechdomDetailData inHosLeechdomDetailData = new EntityData.His.Inpatient.InHosLeechdomDetailData();
                EntityData.His.Doctor.LTAttMedOrdExecData ItAttMedOrdDetailData = new EntityData.His.Doctor.LTAttMedOrdExecData();
                // writenodata gathers not-executed log entries: one per executed order for Type 1,
                // and one per Unchanged order when LogWrite is true.
                EntityData.His.Doctor.NoExecLogData writenodata = new EntityData.His.Doctor.NoExecLogData();
                EntityDAO.His.Inpatient.InHosChargeDetailDAO inHosChargeDetailDAO = new EntityDAO.His.Inpatient.InHosChargeDetailDAO(access);
                EntityDAO.His.Inpatient.InHosLeechdomDetailDAO inHosLeechdomDetailDAO = new EntityDAO.His.Inpatient.InHosLeechdomDetailDAO(access);
                EntityDAO.His.Doctor.LTMedOrdExecDAO ItMedOrdExecDao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                EntityDAO.His.Doctor.LTAttMedOrdExecDAO ItAttMedOrdExecDao = new EntityDAO.His.Doctor.LTAttMedOrdExecDAO(access);
                EntityDAO.His.Storeroom.CountDrugstoreProxy countstoreProxy = new EntityDAO.His.Storeroom.CountDrugstoreProxy(access);
                EntityDAO.His.Doctor.NoExecLogDAO noExecLogDAO = new EntityDAO.His.Doctor.NoExecLogDAO(access);
                EntityDAO.His.Common.PerfromFreqDAO perfromFreqDAO = new EntityDAO.His.Common.PerfromFreqDAO(access);
                EntityDAO.His.Common.CdosageModeDAO cdosageModeDAO = new EntityDAO.His.Common.CdosageModeDAO(access);
                EntityDAO.His.Common.MedordMainDAO medordMainDAO = new EntityDAO.His.Common.MedordMainDAO(access);
                EntityDAO.His.Common.UsersDAO UserDAO = new EntityDAO.His.Common.UsersDAO(access);
                EntityDAO.His.Common.OfficeDAO OfficeDAO = new EntityDAO.His.Common.OfficeDAO(access);
                EntityDAO.His.Common.MedUsageDAO medUsageDAO = new EntityDAO.His.Common.MedUsageDAO(access);
                EntityDAO.His.Doctor.ExecFailLogDAO execFailLogDAO = new EntityDAO.His.Doctor.ExecFailLogDAO(access);

                log.Info("---3  ");
                string stepflagstr = "";
                DataSet officedataset = OfficeDAO.FindByOfficeID(OccurofficeID);
                // The operating office is read from the first lookup row without a count check, so
                // an unknown OccurofficeID aborts the call here.
                string stepflag_OfficeType = officedataset.Tables[0].Rows[0]["OFFICETYPE"].ToString();
                string stepflag_OfficeID = officedataset.Tables[0].Rows[0]["OFFICEID"].ToString();
                // Charges carry the occurring office only when the operating office is a surgery
                // department. Otherwise the field is written as an empty string.
                if (stepflag_OfficeType.Trim() == "手术")
                {
                    stepflagstr = stepflag_OfficeID;
                }
                // Only rows in the Modified state are totalled. This is the amount added to the
                // patient's running charge.
                DataRow[] drs = entityData.Tables[0].Select("", "", DataViewRowState.ModifiedCurrent);
                // The total is built from prices as they stand after repricing. It is later
                // reduced for pharmacy-billed drugs and then added to the patient's balance inside
                // the transaction.
                for (int i = 0; i < drs.Length; i++)
                {
                    DataRow dr = drs[i];
                    //检验执行频率
                    if (dr["MEDORDTYPE"].ToString().IndexOf("医材") >= 0 || dr["MEDORDTYPE"].ToString().IndexOf("中草药") >= 0
                                  || dr["MEDORDTYPE"].ToString().IndexOf("中成药") >= 0 || dr["MEDORDTYPE"].ToString().IndexOf("西药费") >= 0
                                  || dr["MEDORDTYPE"].ToString().IndexOf("药品费") >= 0)
                    {
                        // A missing frequency refuses the call, and it does so before the day
                        // check, even for a drug that would not be due today.
                        DataSet ds = perfromFreqDAO.FindByPrimaryKey(dr["FREQID"]);
                        if (ds.Tables[0].Rows.Count == 0)
                            throw new LogonException("没有找到执行频率编号是[" + dr["FREQID"].ToString() + "]的信息");
                        log.Info("---4");
                        // An empty TIMES or SPACEDAY is read as 0. A frequency with 0 times
                        // charges and executes nothing for today.
                        int times = Convert.ToInt32(ds.Tables[0].Rows[0]["TIMES"].ToString() == "" ? "0" : ds.Tables[0].Rows[0]["TIMES"].ToString().Trim());
                        int spaceday = Convert.ToInt32(ds.Tables[0].Rows[0]["SPACEDAY"].ToString() == "" ? "0" : ds.Tables[0].Rows[0]["SPACEDAY"].ToString().Trim());
                        // The start time comes from storage by patient, admission mark and parent
                        // number, not from the incoming row.
                        DateTime starttime = longMedOrderdao.FindStartTime(dr["INHOSID"].ToString(), Convert.ToInt32(dr["CURRENTINHOSMARK"].ToString()), Convert.ToInt32(dr["PARENTNO"].ToString()));
                        PerformFreqManager pfm = new PerformFreqManager();
                        // The frequency manager decides from the order's start time whether today
                        // is an execution day. On an off day the order adds nothing.
                        if (!pfm.IsRequireExec(dr["FREQID"].ToString(), starttime))
                        {
                            // continue also skips the attachment total at the end of this
                            // iteration. Attachments of a drug order that is not due add nothing
                            // either.
                            continue;
                        }
                        // A TIMES of 0, including an empty value, ends the iteration here. Neither
                        // the order nor its attachments add to the total.
                        if (times == 0)
                        {
                            continue;
                        }

                        #region 整理费用
                        // DAYAMOUNT and AMOUNT must hold whole numbers. Convert.ToInt32 throws on
                        // DBNull.
                        int dayAmount = Convert.ToInt32(dr["DAYAMOUNT"]);
                        int amount1 = Convert.ToInt32(dr["AMOUNT"]);
                        // The order is charged once per time, until the daily amount runs out.
                        // With times 3, DAYAMOUNT 4 and AMOUNT 2, the first pass adds PAYSUM and
                        // leaves 2. The second adds again and leaves 0, then stops, so two charges
                        // are made. With DAYAMOUNT 5, all three are charged.
                        for (int j = 0; j < times; j++)
                        {
                            // Orders already flagged as dispensed (ISSENDLEECHDOM "1") add nothing
                            // to the running total.
                            if (dr["ISSENDLEECHDOM"].ToString().Trim() != "1")
                            {
                                paysum = paysum + DecimalRound.Round(Convert.ToDecimal(dr["PAYSUM"]), 2);
                                // The cut-off test comes after the addition. So when times is
                                // above 0 and the order is not dispensed, at least one charge is
                                // always counted.
                                if (dayAmount - amount1 > 0)
                                {
                                    dayAmount = dayAmount - amount1;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        #endregion
                    }
                    else if (dr["MEDORDTYPE"].ToString().IndexOf("护理项目") >= 0)
                    {
                        // Nursing items skip the execution-day test that drugs get. When a
                        // frequency exists, a TIMES of 0 still adds nothing.
                        if (dr["ISSENDLEECHDOM"].ToString().Trim() != "1")
                        {
                            DataSet ds = perfromFreqDAO.FindByPrimaryKey(dr["FREQID"]);
                            // Nursing items with no frequency on record are charged once. Items
                            // with a frequency follow the same daily-amount rule as drugs.
                            if (ds.Tables[0].Rows.Count == 0)
                            {
                                paysum = paysum + DecimalRound.Round(Convert.ToDecimal(dr["PAYSUM"]), 2);
                            }
                            else
                            {
                                // An empty TIMES reads as 0, so the loop below adds nothing for
                                // such a nursing item even though it has a frequency on record.
                                int times = Convert.ToInt32(ds.Tables[0].Rows[0]["TIMES"].ToString() == "" ? "0" : ds.Tables[0].Rows[0]["TIMES"].ToString().Trim());
                                #region 整理费用
                                int dayAmount = Convert.ToInt32(dr["DAYAMOUNT"]);
                                int amount1 = Convert.ToInt32(dr["AMOUNT"]);
                                for (int j = 0; j < times; j++)
                                {
                                    if (dr["ISSENDLEECHDOM"].ToString().Trim() != "1")
                                    {
                                        paysum = paysum + DecimalRound.Round(Convert.ToDecimal(dr["PAYSUM"]), 2);
                                        if (dayAmount - amount1 > 0)
                                        {
                                            dayAmount = dayAmount - amount1;
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                                #endregion
                            }
                        }
                    }
                    else
                    {
                        if (dr["ISSENDLEECHDOM"].ToString().Trim() != "1")
                        {
                            // Every other type, including exams, glossary, surgery and
                            // self-supplied orders, adds its PAYSUM once unless it is flagged as
                            // dispensed.
                            paysum = paysum + DecimalRound.Round(Convert.ToDecimal(dr["PAYSUM"]), 2);
                        }
                    }

                    //取费用附属医嘱，求出费用总和
                    if (dr["CHILDNO"].ToString() != "1")
                    {
                        // Only group leaders bring their attachments into the total.
                        continue;
                    }
                    else
                    {
                        // This filter matches INHOSID as well as PARENTNO. The repricing filter
                        // above matched PARENTNO alone.
                        DataRow[] dds = ltAttMedOrds.Tables[0].Select("INHOSID='" + dr["INHOSID"].ToString() + "' AND PARENTNO="+dr["PARENTNO"].ToString());
                        for (int j = 0; j < dds.Length; j++)
                        {
                            DataRow dr1 = dds[j];
                            // Each attachment's PAYSUM is added once, rounded to 2 places, without
                            // the frequency, daily-amount or dispensed checks used for main
                            // orders.
                            paysum = paysum + DecimalRound.Round(Convert.ToDecimal(dr1["PAYSUM"]), 2);
                        }
                    }
                }
                log.Info("---5");
                //填充药品计价信息及发药信息
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Unchanged rows skip all charging and execution. They are only considered for
                    // the not-executed log at the end of the iteration.
                    if (dr.RowState == DataRowState.Modified)
                    {
                        // The order type decides the charge route. Nursing and exam items are
                        // posted as charges with execution type "处置". Drugs and materials are
                        // priced and create dispensing records. Self-supplied drugs and glossary
                        // or surgery orders only get execution records. Any other type aborts the
                        // whole call.
                        if (dr["MEDORDTYPE"].ToString().IndexOf("护理项目") >= 0 || dr["MEDORDTYPE"].ToString().IndexOf("检查化验") >= 0)
                        {
                            // Package orders produce one charge row and one execution row per
                            // package line.
                            type = "记帐";
                            execType = "处置";
                        }
                        else if (dr["MEDORDTYPE"].ToString().IndexOf("医材") >= 0 || dr["MEDORDTYPE"].ToString().IndexOf("中草药") >= 0
                                  || dr["MEDORDTYPE"].ToString().IndexOf("中成药") >= 0 || dr["MEDORDTYPE"].ToString().IndexOf("西药费") >= 0
                                  || dr["MEDORDTYPE"].ToString().IndexOf("药品费") >= 0)
                        {
                            // Drug and material orders produce one charge row per time of the
                            // frequency. Each has an optional dispensing row and one execution
                            // row.
                            type = "划价";
                            // For drugs the execution type comes from the usage record, not from a
                            // fixed value.
                            execType = medUsageDAO.GetMedUsageType(dr["USAGEID"].ToString());
                            string usagename = medUsageDAO.GetMedUsage(dr["USAGEID"].ToString());
                            // A positive skin-test result blocks execution of the order and of
                            // every other row in this call.
                            if (usagename == "皮试")
                            {
                                // Only the exact text "(+)" blocks the order. Any other result,
                                // including an empty one, lets it run.
                                if (dr["IRRRESULT"].ToString() == "(+)")
                                {
                                    // The exception leaves through the outer catch. Rows already
                                    // built in memory for other orders are discarded, and this
                                    // stage writes nothing.
                                    throw new Sylatro.ExceptionManagement.LogonException("医嘱：" + dr["MEDORD"].ToString() + "的皮试结果为阳性！");
                                }
                            }
                        }
                        else if (dr["MEDORDTYPE"].ToString() == "自备药品")
                        {
                            //自备药品只写执行记录，不进入划价表
                            execType = medUsageDAO.GetMedUsageType(dr["USAGEID"].ToString());
                            // Self-supplied drugs still follow the frequency. One non-charging
                            // execution row is written for each time, so the ward can see each
                            // dose.
                            DataSet ds = perfromFreqDAO.FindByPrimaryKey(dr["FREQID"]);
                            if (ds.Tables[0].Rows.Count == 0)
                                throw new LogonException("没有找到执行频率编号是[" + dr["FREQID"].ToString() + "]的信息");
                            // A missing frequency refuses the call for self-supplied drugs too.
                            int times = Convert.ToInt32(ds.Tables[0].Rows[0]["TIMES"].ToString() == "" ? "0" : ds.Tables[0].Rows[0]["TIMES"].ToString().Trim());
                            int spaceday = Convert.ToInt32(ds.Tables[0].Rows[0]["SPACEDAY"].ToString() == "" ? "0" : ds.Tables[0].Rows[0]["SPACEDAY"].ToString().Trim());
                            // BEGINTIME is text appended to today's date, and SPACETIME is read as
                            // a number of hours.
                            string begintime = ds.Tables[0].Rows[0]["BEGINTIME"].ToString();
                            string spacetime = ds.Tables[0].Rows[0]["SPACETIME"].ToString();

                            DateTime exectime;
                            // Execution times start at today's date plus the frequency's BEGINTIME
                            // and step by SPACETIME hours. For example, 08:00 with a step of 6 and
                            // 3 times gives 08:00, 14:00 and 20:00. A non-numeric SPACETIME
                            // throws.
                            exectime = Convert.ToDateTime(dt.ToShortDateString() + " " + begintime);

                            int dayAmount = 0;
                            if (dr["DAYAMOUNT"].ToString() != "")
                                dayAmount = Convert.ToInt32(dr["DAYAMOUNT"]);

                            int amount1 = Convert.ToInt32(dr["AMOUNT"]);

                            // selfattachno restarts at 1 for each self-supplied order, so two such
                            // orders in one call both produce "-1", "-2" and so on.
                            int selfattachno = 1;
                            for (int j = 0; j < times; j++)
                            {
                                //插入写入执行状态为-1的医嘱
                                DataRow ddr = returndata.Tables[0].NewRow();
                                ddr.BeginEdit();
                                ddr["CHILDNO"] = dr["CHILDNO"];
                                ddr["CURRENTINHOSMARK"] = dr["CURRENTINHOSMARK"];
                                // These rows use "-1", "-2" and so on as DETAILACCOUNTID. They
                                // never match a charge row, so renumbering never touches them.
                                ddr["DETAILACCOUNTID"] = "-" + selfattachno++;
                                // ISCHARGE -1 marks an execution row with no charge behind it. The
                                // placeholder row uses the same value.
                                ddr["ISCHARGE"] = -1;
                                ddr["DIAGNOSEID"] = dr["DIAGNOSEID"];
                                ddr["EXECDATE"] = ExecuteDate;
                                ddr["EXECTIMES"] = 0;
                                ddr["EXECTYPE"] = execType;
                                ddr["INHOSID"] = dr["INHOSID"];
                                ddr["OPERATORID"] = OperatorID;
                                ddr["PARENTNO"] = dr["PARENTNO"];
                                ddr["MEDORDID"] = dr["ITEMNO"];
                                ddr["ITEMID"] = "-1";
                                ddr["AUDITINGMARK"] = 0;
                                // OPERATETIME carries the computed dose time, so each row shows
                                // when that dose falls due.
                                ddr["OPERATETIME"] = exectime;

                                DataSet configBachds = new DataSet();
                                configBachds = cdosageModeDAO.FindAllByTime(exectime);
                                ddr["INVALIDMARK"] = 0;
                                ddr.EndEdit();
                                returndata.Tables[0].Rows.Add(ddr);
                                // The interval is added after the row is stored, so the first dose
                                // keeps the BEGINTIME of the frequency.
                                exectime = exectime.AddHours(Convert.ToDouble(spacetime));
                                // Clearing has stops the empty placeholder row below from also
                                // being written for this order.
                                has = false;
                            }
                            // type is cleared so that the charging block below writes nothing for
                            // a self-supplied drug.
                            type = "";
                            execType = medUsageDAO.GetMedUsageType(dr["USAGEID"].ToString());
                        }
                        else if (dr["MEDORDTYPE"].ToString() == "医嘱术语" || dr["MEDORDTYPE"].ToString().IndexOf("手术医嘱") >= 0)
                        {
                            type = "";
                            // Glossary and surgery orders get execution type "其它" and no charge.
                            // Since has stays true, each of them gets the placeholder row.
                            execType = "其它";
                        }
                        else
                            throw new Sylatro.ExceptionManagement.LogonException("医嘱类型输入错误!");



                        if (type != "")
                        {
                            if (type == "记帐")
                            {
                                //取得数量
                                Amount = (decimal)Convert.ToInt32(dr["AMOUNT"]);
                                ItemID = dr["ITEMNO"].ToString();
                                DataSet medicarset = new DataSet();
                                // Each package line of the item becomes its own charge and
                                // execution pair. An item with no package lines writes neither and
                                // gets the placeholder instead.
                                medicarset = medordMainDAO.FindSummaryInfoByMedOrdID(ItemID);
                                foreach (DataRow drs1 in medicarset.Tables[0].Rows)
                                {
                                    int jianshu = 0;
                                    unitprice = Convert.ToDecimal(drs1["UNITPRICE"]);
                                    // The quantity charged is the order amount × the package line
                                    // amount. For nursing items it is also × TIMES when that is a
                                    // non-zero integer. For example, 2 × 1 × 3 gives 6.
                                    jianshu = Convert.ToInt32(Amount) * Convert.ToInt32(drs1["AMOUNT"]);
                                    // dr["TIMES"] returns DBNull, not null, for an empty value, so
                                    // int.TryParse decides. An empty or non-numeric TIMES leaves
                                    // aa at 0 and the quantity unchanged.
                                    if (dr["MEDORDTYPE"].ToString().IndexOf("护理项目") >= 0 && dr["TIMES"] != null)
                                    {
                                        int aa = 0;
                                        int.TryParse(dr["TIMES"].ToString(), out aa);
                                        if (aa != 0)
                                        {
                                            jianshu = jianshu * aa;
                                        }
                                    }

                                    DataRow ddr = inHosChargeDetailData.Tables[0].NewRow();
                                    ddr.BeginEdit();
                                    // orderid rises once per charge row, across all orders and
                                    // attachments of this call.
                                    ddr["ORDERID"] = ++orderid;
                                    ddr["ACCOUNTDEFRAY"] = 0;
                                    ddr["ACCOUNTSTYPE"] = type;
                                    ddr["AMOUNT"] = jianshu;
                                    // The bill ID is "L" plus the parent number for long-term
                                    // orders, and "LA" plus it for attachments.
                                    ddr["BILLID"] = "L" + dr["PARENTNO"].ToString();
                                    ddr["BILLOFDOCTORID"] = dr["MEDORDDOCTORID"];
                                    ddr["BILLOFOFFICEID"] = inHosOfficeID;
                                    ddr["CANCELMARK"] = 0;
                                    ddr["CASHDEFRAY"] = 0;
                                    // detailaccountid is only a number local to this call. It
                                    // links each charge row to its dispensing and execution rows
                                    // until the real IDs are assigned inside the transaction.
                                    ddr["DETAILACCOUNTID"] = ++detailaccountid;
                                    ddr["DIAGNOSEID"] = dr["DIAGNOSEID"];
                                    ddr["DISCOUNTPAY"] = 0;
                                    ddr["EXECOFFICEID"] = dr["EXECOFFICEID"];
                                    // A newborn's inpatient number contains "+". When mother and
                                    // baby are not printed separately, the charge goes to the
                                    // mother's record and admission mark. If the baby record is
                                    // not found, INHOSID and CURRENTINHOSMARK stay unset on this
                                    // row.
                                    if (dr["INHOSID"].ToString().Contains("+") && motherAndBabyIsSplitPrint == "0")
                                    {
                                        // Only MOTHERID and CURRENTINHOSMARK are taken from the
                                        // first row of the newborn's record.
                                        DataSet dataSetBaby = inHosRecord.FindInfor(dr["INHOSID"].ToString());
                                        if (dataSetBaby.Tables[0].Rows.Count > 0)
                                        {
                                            ddr["INHOSID"] = dataSetBaby.Tables[0].Rows[0]["MOTHERID"].ToString();
                                            ddr["CURRENTINHOSMARK"] = dataSetBaby.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString();
                                        }
                                    }
                                    else
                                    {
                                        ddr["CURRENTINHOSMARK"] = dr["CURRENTINHOSMARK"];
                                        ddr["INHOSID"] = dr["INHOSID"];
                                    }
                                    ddr["ITEMID"] = drs1["ITEMID"];
                                    // MONEY is unit price times quantity with no rounding. For
                                    // example, 12.50 × 6 = 75.00.
                                    decimal unitpricae = unitprice * jianshu;
                                    ddr["MONEY"] = unitpricae;
                                    ddr["OCCUROFFICEID"] = stepflagstr;
                                    ddr["OPERATEDATE"] = dt;
                                    ddr["OCCURDATE"] = dt;
                                    ddr["OPERATORID"] = OperatorID;
                                    ddr["SELFMONEYPAY"] = 0;
                                    ddr["UNITPRICE"] = unitprice;
                                    // MEDICARETYPE comes from the package line's ESPECIALCHECK,
                                    // not from the order row.
                                    ddr["MEDICARETYPE"] = drs1["ESPECIALCHECK"];
                                    ddr["ESCAPECHARGEMARK"] = 0;
                                    // UNITENAME carries the order's display text, so the charge
                                    // shows which order it came from.
                                    ddr["UNITENAME"] = dr["MEDORD"];
                                    ddr.EndEdit();
                                    inHosChargeDetailData.Tables[0].Rows.Add(ddr);

                                    //插入执行记录
                                    DataRow dr1;

                                    dr1 = returndata.Tables[0].NewRow();
                                    dr1.BeginEdit();
                                    dr1["CHILDNO"] = dr["CHILDNO"];
                                    dr1["CURRENTINHOSMARK"] = dr["CURRENTINHOSMARK"];
                                    // The execution row copies the temporary detail account ID.
                                    // The swap inside the transaction then updates the charge and
                                    // its execution row together.
                                    dr1["DETAILACCOUNTID"] = detailaccountid;
                                    // ISCHARGE 1 marks an execution row whose charge is written by
                                    // this call.
                                    dr1["ISCHARGE"] = 1;
                                    dr1["DIAGNOSEID"] = dr["DIAGNOSEID"];
                                    dr1["EXECDATE"] = ExecuteDate;
                                    dr1["EXECTIMES"] = 0;
                                    dr1["EXECTYPE"] = execType;
                                    dr1["INHOSID"] = dr["INHOSID"];
                                    dr1["OPERATORID"] = OperatorID;
                                    dr1["PARENTNO"] = dr["PARENTNO"];
                                    dr1["MEDORDID"] = dr["ITEMNO"];
                                    dr1["ITEMID"] = drs1["ITEMID"];
                                    // Both quantity fields carry the package quantity jianshu, not
                                    // the order amount.
                                    dr1["MEDORDAMOUNT"] = jianshu;
                                    dr1["AMOUNT"] = jianshu;
                                    dr1["UNITPRICE"] = unitprice;
                                    dr1["MONEY"] = unitpricae;
                                    dr1["BILLOFOFFICEID"] = inHosOfficeID;
                                    dr1["BILLOFDOCTORID"] = dr["MEDORDDOCTORID"];

                                    dr1["EXECOFFICEID"] = dr["EXECOFFICEID"];
                                    dr1["AUDITINGMARK"] = 0;
                                    dr1["INVALIDMARK"] = 0;
                                    dr1.EndEdit();
                                    returndata.Tables[0].Rows.Add(dr1);
                                    has = false;
                                }
                            }
                            else if (type == "划价")
                            {
                                Amount = 0;
                                unitprice = 0;

                                DataSet leechdomds = new DataSet();

                                        // The drug is looked up in the executing office's pharmacy
                                        // by trimmed office and item number.
                                        leechdomds = ccdao.FindPharmacyLeechdom(dr["EXECOFFICEID"].ToString().Trim(),dr["ITEMNO"].ToString().Trim());
                                        // The first pharmacy row is read without a count check. A
                                        // drug missing from the executing pharmacy throws here and
                                        // aborts the call.
                                        string ExecOfficeType = leechdomds.Tables[0].Rows[0]["LEECHDOMCLASS"].ToString();
                                        /*保存成本价*/
                                        buyprice = Convert.ToDecimal(leechdomds.Tables[0].Rows[0]["BUYPRICE"]);
                                        /*保存零售价*/
                                        retailprice = Convert.ToDecimal(leechdomds.Tables[0].Rows[0]["RETAILPRICE"]);
                                        /*保存批发价*/
                                        whooleprice = Convert.ToDecimal(leechdomds.Tables[0].Rows[0]["WHOLESALEPRICE"]);

                                        // The drug class maps to the charge item code: 01 western,
                                        // 02 patent, 03 herbal, 04 material. Other code paths
                                        // depend on 01 to 03 meaning pharmacy-billed drugs.
                                        if (ExecOfficeType.IndexOf("西药") >= 0)
                                            ItemID = "01";
                                        else if (ExecOfficeType == "中成药")
                                            ItemID = "02";
                                        else if (ExecOfficeType =="中草药")
                                            ItemID = "03";
                                        else if (ExecOfficeType.IndexOf("医材")>=0)
                                            ItemID = "04";
                                        else
                                            throw new Sylatro.ExceptionManagement.LogonException("药品编号是[" + dr["ITEMNO"].ToString() + "]的药品分类维护错误");

                                        // The frequency is read again for this order, because the
                                        // totalling loop kept none of its values.
                                        DataSet ds = perfromFreqDAO.FindByPrimaryKey(dr["FREQID"]);
                                        if (ds.Tables[0].Rows.Count == 0)
                                            throw new LogonException("没有找到执行频率编号是[" + dr["FREQID"].ToString() + "]的信息");
                                        int times = Convert.ToInt32(ds.Tables[0].Rows[0]["TIMES"].ToString() == "" ? "0" : ds.Tables[0].Rows[0]["TIMES"].ToString().Trim());
                                        int spaceday = Convert.ToInt32(ds.Tables[0].Rows[0]["SPACEDAY"].ToString() == "" ? "0" : ds.Tables[0].Rows[0]["SPACEDAY"].ToString().Trim());
                                        string begintime = ds.Tables[0].Rows[0]["BEGINTIME"].ToString();
                                        string spacetime = ds.Tables[0].Rows[0]["SPACETIME"].ToString();
                                        DateTime starttime = longMedOrderdao.FindStartTime(dr["INHOSID"].ToString(), Convert.ToInt32(dr["CURRENTINHOSMARK"].ToString()), Convert.ToInt32(dr["PARENTNO"].ToString()));
                                        PerformFreqManager pfm = new PerformFreqManager();
                                        // The pharmacy and class checks above run before this
                                        // test, so a drug not due today still needs a valid
                                        // pharmacy record. continue here also skips the
                                        // placeholder, the Type 1 log and the attachment block for
                                        // this order, matching the totalling pass.
                                        if (!pfm.IsRequireExec(dr["FREQID"].ToString(), starttime))
                                        {
                                            continue;
                                        }
                                        if (times == 0)
                                        {
                                            continue;
                                        }

                                        DateTime exectime;
                                        // Dose times start at today's date plus BEGINTIME, as for
                                        // self-supplied drugs, and step by SPACETIME hours.
                                        exectime = Convert.ToDateTime(dt.ToShortDateString() + " " + begintime);


                                        int dayAmount = Convert.ToInt32(dr["DAYAMOUNT"]);
                                        int amount1 = Convert.ToInt32(dr["AMOUNT"]);

                                        // Each pass writes one charge, an optional dispensing
                                        // record and one execution row. The daily-amount cut-off
                                        // at the end can stop the loop before times runs out.
                                        for (int j = 0; j < times; j++)
                                        {

                                            DataRow ddr = inHosChargeDetailData.Tables[0].NewRow();
                                            ddr.BeginEdit();
                                            ddr["ORDERID"] = ++orderid;
                                            ddr["ACCOUNTDEFRAY"] = 0;
                                            ddr["ACCOUNTSTYPE"] = type;
                                            // Amount is 0 on the drug path, so the charge's value
                                            // sits only in MONEY: the order PAYSUM, rounded to 6
                                            // places.
                                            ddr["AMOUNT"] = Amount;
                                            ddr["BILLID"] = "L" + dr["PARENTNO"].ToString();
                                            ddr["BILLOFDOCTORID"] = dr["MEDORDDOCTORID"];
                                            ddr["BILLOFOFFICEID"] = inHosOfficeID;
                                            ddr["CANCELMARK"] = 0;
                                            ddr["CASHDEFRAY"] = 0;
                                            ddr["DETAILACCOUNTID"] = ++detailaccountid;
                                            ddr["DIAGNOSEID"] = dr["DIAGNOSEID"];
                                            ddr["DISCOUNTPAY"] = 0;
                                            ddr["EXECOFFICEID"] = dr["EXECOFFICEID"];
                                            if (dr["INHOSID"].ToString().Contains("+") && motherAndBabyIsSplitPrint == "0")
                                            {
                                                DataSet dataSetBaby = inHosRecord.FindInfor(dr["INHOSID"].ToString());
                                                if (dataSetBaby.Tables[0].Rows.Count > 0)
                                                {
                                                    ddr["INHOSID"] = dataSetBaby.Tables[0].Rows[0]["MOTHERID"].ToString();
                                                    ddr["CURRENTINHOSMARK"] = dataSetBaby.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString();
                                                }
                                            }
                                            else
                                            {
                                                ddr["CURRENTINHOSMARK"] = dr["CURRENTINHOSMARK"];
                                                ddr["INHOSID"] = dr["INHOSID"];
                                            }
                                            ddr["ITEMID"] = ItemID;
                                            ddr["MONEY"] = DecimalRound.Round(Convert.ToDecimal(dr["PAYSUM"]), 6);
                                            ddr["OCCUROFFICEID"] =  stepflagstr;
                                            ddr["OPERATEDATE"] = dt;
                                            ddr["OCCURDATE"] = dt;
                                            ddr["OPERATORID"] = OperatorID;
                                            ddr["SELFMONEYPAY"] = 0;
                                            ddr["UNITPRICE"] = unitprice;
                                            // For drugs the medicare type comes from the order
                                            // row.
                                            ddr["MEDICARETYPE"] = dr["MEDICARETYPE"];

                                            ddr["ESCAPECHARGEMARK"] = 0;
                                            ddr.EndEdit();
                                            inHosChargeDetailData.Tables[0].Rows.Add(ddr);
                                            // A dispensing record is written when pharmacy
                                            // charging is off, or when it is on and the order has
                                            // not been dispensed yet.
                                            if ((dr["ISSENDLEECHDOM"].ToString() == "0" && isPharmacyCharge == "1") || isPharmacyCharge == "0")
                                            {
                                                DataRow drsendleechdom = inHosLeechdomRecordData.Tables[0].NewRow();
                                                drsendleechdom.BeginEdit();
                                                drsendleechdom["ORDERID"] = ++detailorderid;
                                                // The dispensed quantity per time is the order
                                                // AMOUNT, and DOSAGE carries DOSECOUNT.
                                                drsendleechdom["AMOUNT"] = amount1;
                                                drsendleechdom["BILLOFDOCTORID"] = dr["MEDORDDOCTORID"];
                                                drsendleechdom["BILLOFOFFICEID"] = inHosOfficeID;
                                                drsendleechdom["DETAILACCOUNTID"] = detailaccountid;
                                                drsendleechdom["DOSAGE"] = dr["DOSECOUNT"];
                                                // ECIPENUM uses the same "L" plus parent number text
                                                // as the charge row's BILLID.
                                                drsendleechdom["ECIPENUM"] = "L" + dr["PARENTNO"].ToString();
                                                if (dr["INHOSID"].ToString().Contains("+") && motherAndBabyIsSplitPrint == "0")
                                                {
                                                    DataSet dataSetBaby = inHosRecord.FindInfor(dr["INHOSID"].ToString());
                                                    if (dataSetBaby.Tables[0].Rows.Count > 0)
                                                    {
                                                        drsendleechdom["CURRENTINHOSMARK"] = dataSetBaby.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString();
                                                        drsendleechdom["INHOSID"] = dataSetBaby.Tables[0].Rows[0]["MOTHERID"].ToString();
                                                    }
                                                }
                                                else
                                                {
                                                    drsendleechdom["CURRENTINHOSMARK"] = dr["CURRENTINHOSMARK"];
                                                    drsendleechdom["INHOSID"] = dr["INHOSID"];
                                                }
                                                drsendleechdom["LEAVEHOSLEECHDOM"] = dr["OUTHOSMED"];
                                                drsendleechdom["LEECHDOMNO"] = dr["ITEMNO"];
                                                drsendleechdom["LEECHDOMSTATE"] = "0";
                                                drsendleechdom["MONEY"] = DecimalRound.Round(Convert.ToDecimal(dr["PAYSUM"]), 6);
                                                drsendleechdom["OCCUROFFICEID"] = stepflagstr;
                                                drsendleechdom["OPERATEDATE"] = dt;
                                                drsendleechdom["OPERATORID"] = OperatorID;
                                                // STOREROOMID is the executing office, whose
                                                // pharmacy record was read above. The stock step
                                                // inside the transaction deducts from it.
                                                drsendleechdom["STOREROOMID"] = dr["EXECOFFICEID"];
                                                drsendleechdom["UNITPRICE"] = dr["UNITPRICE"];
                                                // SENDLEECHDOMMARK 0 is the undispensed state. The
                                                // stop step voids records in this state, and
                                                // admixture dispensing sets it to 1.
                                                drsendleechdom["SENDLEECHDOMMARK"] = 0;
                                                drsendleechdom["MEDICARETYPE"] = dr["MEDICARETYPE"];
                                                drsendleechdom["SERIALNO"] = 1;
                                                drsendleechdom["FREQ"] = ds.Tables[0].Rows[0]["PERFORMFREQ"];
                                                drsendleechdom["DOSE"] = dr["DOSE"];
                                                drsendleechdom["DOSEUNIT"] = dr["DOSEUNIT"];
                                                // LEECHSOURCETYPE "长期" marks the record as coming
                                                // from long-term orders.
                                                drsendleechdom["LEECHSOURCETYPE"] = "长期";
                                                drsendleechdom["EXECTYPE"] = execType;
                                                drsendleechdom["OCCURDATE"] = dt;
                                                // With pharmacy charging on, the drug is billed when
                                                // the pharmacy dispenses it. Its PAYSUM is taken
                                                // back out of the running total so it is not charged
                                                // twice.
                                                if (isPharmacyCharge == "1" && ItemID != "04")
                                                {
                                                    // The subtraction mirrors the earlier addition per
                                                    // time. Already-dispensed orders were never added,
                                                    // and materials (04) stay on the running total. For
                                                    // example, a PAYSUM of 5.00 charged twice adds 10.00
                                                    // and subtracts 10.00, leaving the pharmacy-billed
                                                    // drug off the total.
                                                    if (dr["ISSENDLEECHDOM"].ToString().Trim() != "1")
                                                    {
                                                        paysum = paysum - DecimalRound.Round(Convert.ToDecimal(dr["PAYSUM"]), 2);
                                                    }
                                                }
                                                drsendleechdom.EndEdit();
                                                inHosLeechdomRecordData.Tables[0].Rows.Add(drsendleechdom);
                                            }


                                            // ddr is reused for the execution row once the charge
                                            // row has been added.
                                            ddr = returndata.Tables[0].NewRow();
                                            ddr.BeginEdit();
                                            ddr["CHILDNO"] = dr["CHILDNO"];
                                            ddr["CURRENTINHOSMARK"] = dr["CURRENTINHOSMARK"];
                                            ddr["DETAILACCOUNTID"] = detailaccountid;
                                            // ISCHARGE is 0 when billing waits for the pharmacy,
                                            // and 1 when it is billed now.
                                            if (isPharmacyCharge == "1")
                                            {
                                                ddr["ISCHARGE"] = 0;
                                            }
                                            else if (isPharmacyCharge == "0")
                                            {
                                                // A setting value other than "1" or "0" leaves
                                                // ISCHARGE unset on the execution row.
                                                ddr["ISCHARGE"] = 1;
                                            }

                                            ddr["DIAGNOSEID"] = dr["DIAGNOSEID"];
                                            ddr["EXECDATE"] = ExecuteDate;
                                            ddr["EXECTIMES"] = 0;
                                            ddr["EXECTYPE"] = execType;
                                            ddr["INHOSID"] = dr["INHOSID"];
                                            ddr["OPERATORID"] = OperatorID;
                                            ddr["PARENTNO"] = dr["PARENTNO"];
                                            ddr["MEDORDID"] = dr["ITEMNO"];
                                            // ITEMID on a drug execution row holds the drug
                                            // number, while the charge row holds the class code 01
                                            // to 04.
                                            ddr["ITEMID"] = dr["ITEMNO"];
                                            ddr["MEDORDAMOUNT"] = amount1;
                                            ddr["AMOUNT"] = amount1;
                                            ddr["UNITPRICE"] = DecimalRound.Round(Convert.ToDecimal(dr["UNITPRICE"]), 6);//此字段在发药计价时,作为成本价使用!
                                            ddr["MONEY"] = DecimalRound.Round(Convert.ToDecimal(dr["PAYSUM"]), 6);
                                            ddr["BILLOFOFFICEID"] = inHosOfficeID;
                                            ddr["BILLOFDOCTORID"] = dr["MEDORDDOCTORID"];//医师ID
                                            ddr["EXECOFFICEID"] = dr["EXECOFFICEID"];
                                            ddr["AUDITINGMARK"] = 0;
                                            ddr["CHARGEITEM"] = dr["MEDORD"];
                                            ddr["OPERATETIME"] = exectime;
                                            DataSet cds = new DataSet();
                                            // The admixture batch and mode are chosen by execution
                                            // time. If no batch covers that time, the fields stay
                                            // empty.
                                            cds = cdosageModeDAO.FindAllByTime(exectime);
                                            if (cds.Tables[0].Rows.Count > 0)
                                            {
                                                // ORIBATCH starts equal to CONFIGBATCH. The
                                                // admixture dispensing method later matches its
                                                // groups by ORIBATCH and OPERATETIME.
                                                ddr["CONFIGBATCH"] = cds.Tables[0].Rows[0]["DOSAGEBATCH"];
                                                ddr["CONFIGMODE"] = cds.Tables[0].Rows[0]["DOSAGETYPE"];
                                                ddr["ORIBATCH"] = cds.Tables[0].Rows[0]["DOSAGEBATCH"];
                                            }
                                            ddr["INVALIDMARK"] = 0;

                                            ddr.EndEdit();
                                            returndata.Tables[0].Rows.Add(ddr);

                                            exectime = exectime.AddHours(Convert.ToDouble(spacetime));
                                            has = false;

                                            // This repeats the daily-amount cut-off used for the
                                            // running total, so the number of charge rows matches
                                            // what was added.
                                            if (dayAmount - amount1 > 0)
                                            {
                                                dayAmount = dayAmount - amount1;
                                            }
                                            else
                                            {
                                                break;
                                            }
                                        }
                                    
                            }
                        }
                        //没有生成执行记录的医嘱写入一条空执行记录
                        if (has == true)
                        {
                            // The placeholder records that the order was executed with no charge.
                            // It carries DETAILACCOUNTID -1 and ISCHARGE -1, and no item, amount
                            // or money fields.
                            DataRow ddr = returndata.Tables[0].NewRow();
                            ddr.BeginEdit();
                            ddr["CHILDNO"] = dr["CHILDNO"];
                            ddr["CURRENTINHOSMARK"] = dr["CURRENTINHOSMARK"];
                            ddr["DETAILACCOUNTID"] = -1;
                            ddr["ISCHARGE"] = -1;
                            ddr["DIAGNOSEID"] = dr["DIAGNOSEID"];
                            ddr["EXECDATE"] = ExecuteDate;
                            ddr["EXECTIMES"] = 0;
                            ddr["EXECTYPE"] = execType;
                            ddr["INHOSID"] = dr["INHOSID"];
                            ddr["OPERATORID"] = OperatorID;
                            ddr["PARENTNO"] = dr["PARENTNO"];
                            ddr["AUDITINGMARK"] = 0;
                            ddr["INVALIDMARK"] = 0;

                            ddr.EndEdit();
                            returndata.Tables[0].Rows.Add(ddr);
                        }
                        // has is reset per order. Leaving it false would suppress the placeholder
                        // for the next order.
                        has = true;
                        //记录执行日志
                        if (Type == 1)
                        {
                            // For Type 1, one entry is queued per executed order. Inside the
                            // transaction these entries are removed from the not-executed log.
                            DataRow ddr = writenodata.Tables[0].NewRow();
                            ddr.BeginEdit();
                            ddr["CHILDNO"] = dr["CHILDNO"];
                            ddr["CURRENTINHOSMARK"] = dr["CURRENTINHOSMARK"];
                            ddr["DIAGNOSEID"] = dr["DIAGNOSEID"];
                            ddr["EXECDATE"] = ExecuteDate;
                            ddr["INHOSID"] = dr["INHOSID"];
                            ddr["PARENTNO"] = dr["PARENTNO"];
                            ddr.EndEdit();
                            writenodata.Tables[0].Rows.Add(ddr);
                        }


                        // Only group leaders execute attachments. Later children skip this block.
                        if (dr["CHILDNO"].ToString() != "1")
                        {
                            continue;
                        }
                        else
                        {
                            string attOfficeType = "";
                            string attLeechdomClass = "";
                            // These attachments are read from storage here. They are separate from
                            // the repriced attachment table loaded earlier, which is saved only
                            // inside the transaction.
                            DataSet ds1= ltAttMedOrdDao.FindAttMedOrd(dr["INHOSID"].ToString(), Convert.ToInt32(dr["PARENTNO"]));
                            // Each attachment is classified by its own type. An unknown type
                            // refuses the whole call with the attachment message.
                            foreach (DataRow dr1 in ds1.Tables[0].Rows)
                            {
                                if (dr1["MEDORDTYPE"].ToString().IndexOf("护理项目") >= 0 || dr1["MEDORDTYPE"].ToString().IndexOf("检查化验") >= 0)
                                {
                                    type = "记帐";
                                    execType = "处置";
                                }
                                else if (dr1["MEDORDTYPE"].ToString().IndexOf("医材") >= 0 || dr1["MEDORDTYPE"].ToString().IndexOf("中草药") >= 0
                                     || dr1["MEDORDTYPE"].ToString().IndexOf("中成药") >= 0 || dr1["MEDORDTYPE"].ToString().IndexOf("西药费") >= 0
                                     || dr1["MEDORDTYPE"].ToString().IndexOf("药品费") >= 0)
                                {
                                    // Attached drugs always use execution type "其它", whatever
                                    // their usage.
                                    type = "划价";
                                    execType = "其它";
                                }
                                else if (dr1["MEDORDTYPE"].ToString() == "自备药品")
                                {
                                    // Attached self-supplied drugs get no charge and execution
                                    // type "其它", like glossary and surgery attachments.
                                    execType = "其它";
                                    type = "";
                                }
                                else if (dr1["MEDORDTYPE"].ToString() == "医嘱术语" || dr1["MEDORDTYPE"].ToString().IndexOf("手术医嘱") >= 0)
                                {
                                    execType = "其它";
                                    type = "";
                                }
                                else
                                    throw new Sylatro.ExceptionManagement.LogonException("长期附属医嘱的医嘱类型维护错误");

                                if (type != "")
                                {
                                    if (type == "记帐")
                                    {
                                        // An attached exam or nursing item is charged as one row
                                        // at its own AMOUNT and UNITPRICE, with no package
                                        // expansion.
                                        Amount = Convert.ToDecimal(dr1["AMOUNT"]);
                                        unitprice = Convert.ToDecimal(dr1["UNITPRICE"]);
                                        // ItemID on an attached package item is its item number,
                                        // not a class code. It therefore passes the 01 to 03
                                        // filter before the insert unless the number is one of
                                        // those codes.
                                        ItemID = dr1["ITEMNO"].ToString();
                                    }
                                    else
                                    {
                                        // Attached drugs also carry AMOUNT 0 and UNITPRICE 0 on
                                        // the charge row, with MONEY taken from PAYSUM.
                                        Amount = 0;
                                        unitprice = 0;

                                        DataSet leechdomds = new DataSet();

                                                // The lookup uses the attachment's own executing
                                                // office, not the leader's.
                                                leechdomds = ccdao.FindPharmacyLeechdom(dr1["EXECOFFICEID"].ToString().Trim(),dr1["ITEMNO"].ToString().Trim());
                                                // Unlike the main-order path, a missing pharmacy row
                                                // here gives a clear error instead of an index
                                                // error.
                                                if (leechdomds.Tables[0].Rows.Count == 0)
                                                    throw new LogonException("没有找到编号是[" + dr1["ITEMNO"].ToString() + "]的信息");
                                                attLeechdomClass = leechdomds.Tables[0].Rows[0]["LEECHDOMCLASS"].ToString();
                                                /*保存成本价*/
                                                buyprice = Convert.ToDecimal(leechdomds.Tables[0].Rows[0]["BUYPRICE"]);
                                                /*保存零售价*/
                                                retailprice = Convert.ToDecimal(leechdomds.Tables[0].Rows[0]["RETAILPRICE"]);
                                                /*保存批发价*/
                                                whooleprice = Convert.ToDecimal(leechdomds.Tables[0].Rows[0]["WHOLESALEPRICE"]);

                                                // Attached drugs use the same class-to-code mapping
                                                // as main drugs, and an unknown class refuses the
                                                // call.
                                                if (attLeechdomClass.IndexOf("西药") >= 0)
                                                    ItemID = "01";
                                                else if (attLeechdomClass == "中成药")
                                                    ItemID = "02";
                                                else if (attLeechdomClass =="中草药")
                                                    ItemID = "03";
                                                else if (attLeechdomClass.IndexOf("医材")>=0)
                                                    ItemID = "04";
                                                else
                                                    throw new Sylatro.ExceptionManagement.LogonException("药品编号是[" + dr1["ITEMNO"].ToString() + "]的药品分类维护错误");
                                    
                                    }
                                    //插入
                                    DataRow ddr = inHosChargeDetailData.Tables[0].NewRow();
                                    ddr.BeginEdit();
                                    ddr["ORDERID"] = ++orderid;
                                    ddr["ACCOUNTDEFRAY"] = 0;
                                    ddr["ACCOUNTSTYPE"] = type;
                                    ddr["AMOUNT"] = Amount;
                                    // Attachment charges use "LA" plus the attachment's parent
                                    // number as the bill ID.
                                    ddr["BILLID"] = "LA" + dr1["PARENTNO"].ToString();
                                    // The billing doctor is the leader's ordering doctor.
                                    ddr["BILLOFDOCTORID"] = dr["MEDORDDOCTORID"];
                                    ddr["BILLOFOFFICEID"] = inHosOfficeID;
                                    ddr["CANCELMARK"] = 0;
                                    ddr["CASHDEFRAY"] = 0;
                                    ddr["DETAILACCOUNTID"] = ++detailaccountid;
                                    ddr["DIAGNOSEID"] = dr1["DIAGNOSEID"];
                                    ddr["DISCOUNTPAY"] = 0;
                                    ddr["EXECOFFICEID"] = dr1["EXECOFFICEID"];
                                    if (dr1["INHOSID"].ToString().Contains("+") && motherAndBabyIsSplitPrint == "0")
                                    {
                                        DataSet dataSetBaby = inHosRecord.FindInfor(dr1["INHOSID"].ToString());
                                        if (dataSetBaby.Tables[0].Rows.Count > 0)
                                        {
                                            ddr["INHOSID"] = dataSetBaby.Tables[0].Rows[0]["MOTHERID"].ToString();
                                            ddr["CURRENTINHOSMARK"] = dataSetBaby.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString();
                                        }
                                    }
                                    else
                                    {
                                        ddr["CURRENTINHOSMARK"] = dr1["CURRENTINHOSMARK"];
                                        ddr["INHOSID"] = dr1["INHOSID"];
                                    }
                                    ddr["ITEMID"] = ItemID;
                                    ddr["MONEY"] = DecimalRound.Round(Convert.ToDecimal(dr1["PAYSUM"]), 6);
                                    ddr["OCCUROFFICEID"] =  stepflagstr;
                                    ddr["OPERATEDATE"] = dt;
                                    ddr["OCCURDATE"] = dt;
                                    ddr["OPERATORID"] = OperatorID;
                                    ddr["SELFMONEYPAY"] = 0;
                                    ddr["UNITPRICE"] = unitprice;
                                    ddr["MEDICARETYPE"] = dr1["MEDICARETYPE"];
                                    ddr["ESCAPECHARGEMARK"] = 0;
                                    ddr.EndEdit();
                                    inHosChargeDetailData.Tables[0].Rows.Add(ddr);

                                    //插入更新发药数据
                                    if (type == "划价")
                                    {
                                        // Every attached drug or material gets a dispensing
                                        // record, whatever the pharmacy setting or ISSENDLEECHDOM.
                                        // Main orders check both first.
                                        DataRow drsendleechdom = inHosLeechdomRecordData.Tables[0].NewRow();
                                        drsendleechdom.BeginEdit();
                                        drsendleechdom["ORDERID"] = ++detailorderid;
                                        drsendleechdom["AMOUNT"] = dr1["AMOUNT"];
                                        drsendleechdom["BILLOFDOCTORID"] = dr["MEDORDDOCTORID"];
                                        drsendleechdom["BILLOFOFFICEID"] = inHosOfficeID;
                                        drsendleechdom["DETAILACCOUNTID"] = detailaccountid;
                                        // DOSAGE is 0, and the amount is the attachment's own
                                        // AMOUNT, not a per-time quantity.
                                        drsendleechdom["DOSAGE"] = 0;
                                        drsendleechdom["ECIPENUM"] = "LA" + dr["PARENTNO"].ToString();
                                        if (dr1["INHOSID"].ToString().Contains("+") && motherAndBabyIsSplitPrint == "0")
                                        {
                                            DataSet dataSetBaby = inHosRecord.FindInfor(dr1["INHOSID"].ToString());
                                            if (dataSetBaby.Tables[0].Rows.Count > 0)
                                            {
                                                drsendleechdom["CURRENTINHOSMARK"] = dataSetBaby.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString();
                                                drsendleechdom["INHOSID"] = dataSetBaby.Tables[0].Rows[0]["MOTHERID"].ToString();
                                            }
                                        }
                                        else
                                        {
                                            drsendleechdom["CURRENTINHOSMARK"] = dr1["CURRENTINHOSMARK"];
                                            drsendleechdom["INHOSID"] = dr1["INHOSID"];
                                        }
                                        drsendleechdom["LEAVEHOSLEECHDOM"] = dr["OUTHOSMED"];
                                        drsendleechdom["LEECHDOMNO"] = dr1["ITEMNO"];
                                        drsendleechdom["LEECHDOMSTATE"] = "0";
                                        drsendleechdom["MONEY"] = DecimalRound.Round(Convert.ToDecimal(dr1["PAYSUM"]), 6);
                                        drsendleechdom["OCCUROFFICEID"] = stepflagstr;
                                        drsendleechdom["OPERATEDATE"] = dt;
                                        drsendleechdom["OPERATORID"] = OperatorID;
                                        drsendleechdom["STOREROOMID"] = dr1["EXECOFFICEID"].ToString();
                                        drsendleechdom["UNITPRICE"] = dr1["UNITPRICE"];
                                        drsendleechdom["SENDLEECHDOMMARK"] = 0;
                                        drsendleechdom["MEDICARETYPE"] = dr1["MEDICARETYPE"];
                                        drsendleechdom["SERIALNO"] = 1;
                                        drsendleechdom["LEECHSOURCETYPE"] = "长期";
                                        drsendleechdom["EXECTYPE"] = execType;
                                        // Attachment dispensing rows carry LEECHDOMCLASS. The
                                        // stock step below checks that field: blank rows (main
                                        // orders) follow "when to deduct stock", while "医材" rows
                                        // follow the material stock setting.
                                        drsendleechdom["EXECOFFICETYPE"] = attOfficeType;
                                        drsendleechdom["LEECHDOMCLASS"] = attLeechdomClass;
                                        drsendleechdom["OCCURDATE"] = dt;
                                        // With pharmacy charging on, the attached drug's PAYSUM is
                                        // removed from the total, so the pharmacy charges it when
                                        // dispensed.
                                        if (isPharmacyCharge == "1" && ItemID != "04")
                                        {
                                            // There is no ISSENDLEECHDOM test here, which matches
                                            // the earlier total: attachment PAYSUM was added
                                            // without one. Materials (04) again stay on the total.
                                            paysum = paysum - DecimalRound.Round(Convert.ToDecimal(dr1["PAYSUM"]), 2);
                                        }
                                        drsendleechdom.EndEdit();
                                        inHosLeechdomRecordData.Tables[0].Rows.Add(drsendleechdom);
                                    }

                                    // The attachment execution row carries the temporary detail
                                    // account ID of the charge just written, so the swap in the
                                    // transaction reaches it.
                                    ddr = ItAttMedOrdDetailData.Tables[0].NewRow();
                                    ddr.BeginEdit();
                                    ddr["ATTACHNO"] = dr1["ATTACHNO"];
                                    ddr["CURRENTINHOSMARK"] = dr1["CURRENTINHOSMARK"];
                                    if (type != "")
                                    {
                                        ddr["DETAILACCOUNTID"] = detailaccountid;
                                    }
                                    else
                                    {
                                        ddr["DETAILACCOUNTID"] = -1;
                                    }
                                    ddr["DIAGNOSEID"] = dr1["DIAGNOSEID"];
                                    ddr["EXECDATE"] = ExecuteDate;
                                    ddr["EXECTIMES"] = 0;
                                    ddr["EXECTYPE"] = execType;
                                    ddr["INHOSID"] = dr1["INHOSID"];
                                    ddr["OPERATORID"] = OperatorID;
                                    ddr["PARENTNO"] = dr1["PARENTNO"];
                                    ddr["INVALIDMARK"] = 0;
                                    ddr.EndEdit();
                                    ItAttMedOrdDetailData.Tables[0].Rows.Add(ddr);
                                }
                                else
                                {
                                    // The no-charge path writes the same row shape with
                                    // DETAILACCOUNTID -1 and execution type "其它".
                                    DataRow ddr = ItAttMedOrdDetailData.Tables[0].NewRow();
                                    ddr.BeginEdit();
                                    ddr["ATTACHNO"] = dr1["ATTACHNO"];
                                    ddr["CURRENTINHOSMARK"] = dr1["CURRENTINHOSMARK"];
                                    if (type != "")
                                    {
                                        ddr["DETAILACCOUNTID"] = detailaccountid;
                                    }
                                    else
                                    {
                                        ddr["DETAILACCOUNTID"] = -1;
                                    }
                                    ddr["DIAGNOSEID"] = dr1["DIAGNOSEID"];
                                    ddr["EXECDATE"] = ExecuteDate;
                                    ddr["EXECTIMES"] = 0;
                                    ddr["EXECTYPE"] = execType;
                                    ddr["INHOSID"] = dr1["INHOSID"];
                                    ddr["OPERATORID"] = OperatorID;
                                    ddr["PARENTNO"] = dr1["PARENTNO"];
                                    ddr["INVALIDMARK"] = 0;
                                    ddr.EndEdit();
                                    ItAttMedOrdDetailData.Tables[0].Rows.Add(ddr);
                                }
                            }
                        }
                    }
                    log.Info("---6");
                    // Rows left Unchanged were not executed. With LogWrite set, they are recorded
                    // as not executed for this date.
                    if (dr.RowState == DataRowState.Unchanged)
                    {
                        //记录执行日志
                        if (LogWrite == true)
                        {
                            // This check runs after the Modified block, so a row is logged at most
                            // once per iteration: either here or as a Type 1 entry.
                            DataRow ddr = writenodata.Tables[0].NewRow();
                            ddr.BeginEdit();
                            ddr["CHILDNO"] = dr["CHILDNO"];
                            ddr["CURRENTINHOSMARK"] = dr["CURRENTINHOSMARK"];
                            ddr["DIAGNOSEID"] = dr["DIAGNOSEID"];
                            ddr["EXECDATE"] = ExecuteDate;
                            ddr["INHOSID"] = dr["INHOSID"];
                            ddr["PARENTNO"] = dr["PARENTNO"];
                            ddr.EndEdit();
                            writenodata.Tables[0].Rows.Add(ddr);
                        }
                    }
                }
                log.Info("---7");

                // All writes from here on share one transaction. A failure anywhere rolls back
                // order updates, charges, dispensing, stock and balance together.
                SingleTransaction transaction = new SingleTransaction(access);
                // Begin comes only after every row is built, so errors found while building them
                // abort before any of the writes below.
                transaction.Begin();
                try
                {
                    //插入并更新数值
                    if (entityData.GetChanges() != null)
                    {
                       // The incoming orders are saved first, carrying the repriced UNITPRICE and
                       // PAYSUM of the rows being executed.
                       longMedOrderdao.updateEntity(entityData);
                    }

                    if (ltAttMedOrds.GetChanges() != null)
                    {
                        // The repriced attachments are saved in the same transaction.
                        ltAttMedOrdDao.updateEntity(ltAttMedOrds);
                    }
                    
                    string inhosid = "";
                    string iteno = "";
                    string detailnum = "";
                    // Each charge row gets its real detail account ID and bill ID from the
                    // patient's serial numbers. The temporary number is then swapped in the
                    // dispensing, execution and attachment-execution rows, so the links hold after
                    // insert. This must run before any insert below.
                    foreach (DataRow r in inHosChargeDetailData.Tables[0].Rows)
                    {
                        // A real detail account ID is fetched per charge row from that row's
                        // INHOSID. For a newborn routed to the mother, that is the mother's
                        // number.
                        inhosid = EntityDAO.His.Inpatient.InHosMaxSerialNo.GetMaxDetailAccountID(access, r["INHOSID"].ToString());
                        // A bill ID is fetched for each charge row as well, and it is held in
                        // iteno.
                        iteno = EntityDAO.His.Inpatient.InHosMaxSerialNo.GetMaxBillID(access, r["INHOSID"].ToString());
                        // The temporary number is read before it is overwritten. It is the key for
                        // the three lookups below.
                        detailnum = r["DETAILACCOUNTID"].ToString();
                        r.BeginEdit();
                        r["DETAILACCOUNTID"] = inhosid;
                        r.EndEdit();
                        // The match is on the string form of the temporary number. Placeholder
                        // rows holding -1 or "-n" never match.
                        DataRow[] drz = inHosLeechdomRecordData.Tables[0].Select("DETAILACCOUNTID='" + detailnum + "'");
                        for (int i = 0; i < drz.Length; i++)
                        {
                            DataRow dr1 = drz[i];
                            dr1.BeginEdit();
                            dr1["DETAILACCOUNTID"] = inhosid;
                            dr1.EndEdit();
                        }
                        DataRow[] drx = returndata.Tables[0].Select("DETAILACCOUNTID='" + detailnum + "'");
                        for (int i = 0; i < drx.Length; i++)
                        {
                            DataRow dr1 = drx[i];
                            dr1.BeginEdit();
                            dr1["DETAILACCOUNTID"] = inhosid;
                            dr1.EndEdit();
                        }
                        // Attachment execution rows follow the same swap, and rows holding -1 keep
                        // it.
                        DataRow[] dry = ItAttMedOrdDetailData.Tables[0].Select("DETAILACCOUNTID='" + detailnum + "'");
                        for (int i = 0; i < dry.Length; i++)
                        {
                            DataRow dr1 = dry[i];
                            dr1.BeginEdit();
                            dr1["DETAILACCOUNTID"] = inhosid;
                            dr1.EndEdit();
                        }
                    }

                    log.Info("--- 操作库8");
                    // Execution counts move only for the rows being executed in this call.
                    foreach (DataRow drm in entityData.Tables[0].Rows)
                    {
                        if (drm.RowState == DataRowState.Modified)//更新该条医嘱缓存表的执行条数
                        {
                            // UpdateExecTimes returns the order's new execution count. The count
                            // is stamped onto that order's execution rows.
                            int execcount = longMedOrderdao.UpdateExecTimes(drm["INHOSID"].ToString(), Convert.ToInt32(drm["PARENTNO"]), Convert.ToInt32(drm["CHILDNO"]));
                            // Only a normal run (Type 0) moves the last-execution date forward.
                            if(Type ==0)
                            longMedOrderdao.UpdateLastExecDate(drm["INHOSID"].ToString(), Convert.ToInt32(drm["PARENTNO"]), Convert.ToInt32(drm["CHILDNO"]), ExecuteDate,OperatorID);
                            log.Info("--- 8.1");
                            // The filter matches patient, admission, parent and child, so every
                            // dose row and any placeholder of this order receives the same count.
                            DataRow[] dr = returndata.Tables[0].Select("INHOSID='" + drm["INHOSID"].ToString() + "' AND CURRENTINHOSMARK=" + drm["CURRENTINHOSMARK"].ToString() + " AND PARENTNO=" + drm["PARENTNO"].ToString() + " AND CHILDNO=" + drm["CHILDNO"].ToString());
                            for (int i = 0; i < dr.Length; i++)
                            {
                                DataRow dr1 = dr[i];
                                dr1.BeginEdit();
                                dr1["EXECTIMES"] = execcount;
                                dr1.EndEdit();
                            }
                            log.Info("--- 8.2");
                            // Later children of a group stop here. Only leaders update their
                            // attachments' counters.
                            if (drm["CHILDNO"].ToString() != "1")
                            {
                                continue;
                            }
                            else
                            {
                                // Each attachment of the leader in the loaded attachment table has
                                // its own counter updated, and the leader's count is not reused
                                // for it.
                                DataRow[] dds = ltAttMedOrds.Tables[0].Select("INHOSID='" + drm["INHOSID"].ToString() + "' AND PARENTNO=" + drm["PARENTNO"].ToString());
                                for (int i = 0; i < dds.Length; i++)
                                {
                                    DataRow dr1 = dds[i];
                                    // execcount is overwritten with the attachment's own count,
                                    // and only that attachment's execution rows receive it.
                                    execcount = ltAttMedOrdDao.UpdateExecTimes(dr1["INHOSID"].ToString(), Convert.ToInt32(dr1["PARENTNO"]), Convert.ToInt32(dr1["ATTACHNO"]));
                                    if(Type == 0)
                                    ltAttMedOrdDao.UpdateLastExecDate(dr1["INHOSID"].ToString(), Convert.ToInt32(dr1["PARENTNO"]), Convert.ToInt32(dr1["ATTACHNO"]), ExecuteDate, OperatorID);
                                    DataRow[] cdr = ((DataSet)ItAttMedOrdDetailData).Tables[0].Select("INHOSID='" + dr1["INHOSID"].ToString() + "' AND CURRENTINHOSMARK=" + dr1["CURRENTINHOSMARK"].ToString() + " AND PARENTNO=" + dr1["PARENTNO"].ToString() + " AND ATTACHNO=" + dr1["ATTACHNO"].ToString());
                                    for (int c = 0; c < cdr.Length; c++)
                                    {
                                        DataRow cdr1 = cdr[c];
                                        cdr1.BeginEdit();
                                        cdr1["EXECTIMES"] = execcount;
                                        cdr1.EndEdit();
                                    }
                                }
                                log.Info("--- 8.3");
                            }

                        }
                    }

                    EntityDAO.His.Storeroom.CountDrugstoreDAO cdDAO = new EntityDAO.His.Storeroom.CountDrugstoreDAO(access);
                    EntityDAO.His.Storeroom.ListDrugStorageDAO listDrugStorageDAO = new EntityDAO.His.Storeroom.ListDrugStorageDAO(access);
                    string storeroomid = "";
                    string itemno = "";
                    int amount = 0;
                    // countmedmark "1" deducts material stock at execution, separately from the
                    // drug setting.
                    string countmedmark = Sylatro.Framework.Common.SystemInfo.SystemConfigs["住院医材减库存方式"].DefaultValue.Trim();

                    // Stock is deducted per dispensing record. Batch detail rows come from
                    // MinusInHosListStore, then the total count drops by the amount.
                    foreach (DataRow ds1 in inHosLeechdomRecordData.Tables[0].Rows)
                    {
                        // An attachment record whose class is a drug class, neither blank nor
                        // exactly "医材", matches neither branch and deducts nothing here.
                        if (ds1["LEECHDOMCLASS"].ToString().Trim() == "")
                        {
                            // Only execMark "1" deducts drug stock here. With other values,
                            // main-order records are left for deduction at dispensing.
                            if (execMark == "1")
                            {
                                storeroomid = ds1["STOREROOMID"].ToString().Trim();
                                itemno = ds1["LEECHDOMNO"].ToString().Trim();
                                // AMOUNT must be a whole number. The count is reduced by its
                                // negative, so an amount of 3 is passed as -3.
                                amount = Convert.ToInt32(ds1["AMOUNT"]);
                                // MinusInHosListStore receives the whole dispensing row and the
                                // run time. Its detail rows are inserted before the total count
                                // falls.
                                DataSet aads = listDrugStorageDAO.MinusInHosListStore(ds1, dt);
                                inHosLeechdomDetailDAO.insertEntity(aads);
                                cdDAO.UpdateCountStorageAmout(storeroomid, itemno, amount * (-1));
                            }
                        }
                        else if (ds1["LEECHDOMCLASS"].ToString().Trim() == "医材")
                        {
                            if (countmedmark == "1")
                            {
                                storeroomid = ds1["STOREROOMID"].ToString().Trim();
                                itemno = ds1["LEECHDOMNO"].ToString().Trim();
                                amount = Convert.ToInt32(ds1["AMOUNT"]);
                                DataSet aads = listDrugStorageDAO.MinusInHosListStore(ds1, dt);
                                inHosLeechdomDetailDAO.insertEntity(aads);
                                cdDAO.UpdateCountStorageAmout(storeroomid, itemno, amount * (-1));
                            }
                        }
                    }

                    log.Info("--- go 9");
                    // With pharmacy charging on, drug charges (01 to 03) are not inserted here,
                    // because the pharmacy bills them on dispensing. Material and service charges
                    // are still inserted.
                    if (isPharmacyCharge == "1")
                    {
                        DataSet ddds = new DataSet();
                        // The clone keeps the charge schema, and ImportRow keeps each copied row
                        // in its Added state for the insert.
                        ddds = inHosChargeDetailData.Clone();
                        for (int i = 0; i < inHosChargeDetailData.Tables[0].Rows.Count; i++)
                        {
                            if (inHosChargeDetailData.Tables[0].Rows[i]["ITEMID"].ToString().Trim() != "01" &&
                            inHosChargeDetailData.Tables[0].Rows[i]["ITEMID"].ToString().Trim() != "02" &&
                            inHosChargeDetailData.Tables[0].Rows[i]["ITEMID"].ToString().Trim() != "03")
                            {
                                ddds.Tables[0].ImportRow(inHosChargeDetailData.Tables[0].Rows[i]);
                            }
                        }
                        inHosChargeDetailDAO.insertEntity(ddds);//插入的是医材，医技项目
                        log.Info("---i10");
                    }
                    else
                    {
                        inHosChargeDetailDAO.insertEntity(inHosChargeDetailData);
                        log.Info("---11");
                    }
                    // Every dispensing record built in this call is inserted, now carrying its
                    // real detail account ID.
                    getinhosrecordstatedao.insertEntity(inHosLeechdomRecordData);//插入发药记录
                    log.Info("---12");
                    // Execution rows are inserted after their counts and real IDs were set above.
                    ItMedOrdExecDao.insertEntity(returndata);
                    log.Info("---13");
                    ItAttMedOrdExecDao.insertEntity(ItAttMedOrdDetailData);
                    log.Info("---14");
                    // For a normal run, the not-executed log for the date is rebuilt. If entries
                    // already exist, it is replaced with only those queued rows that were already
                    // logged. If none exist, the queued rows are inserted as they are.
                    if (Type == 0)
                    {
                        // With no queued entries, the not-executed log is left as it is.
                        if (writenodata.Tables[0].Rows.Count>0)
                        {

                            // The existing log is looked up by the first queued entry's patient,
                            // admission and date, so all queued entries are treated as sharing
                            // them.
                            DataSet ddd = noExecLogDAO.FindAllByInHosIDAndMark(writenodata.Tables[0].Rows[0]["INHOSID"].ToString(), Convert.ToInt32(writenodata.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString()),Convert.ToDateTime( writenodata.Tables[0].Rows[0]["EXECDATE"]));
                            if (ddd.Tables[0].Rows.Count > 0)
                            {
                                EntityData.His.Doctor.NoExecLogData bd = new EntityData.His.Doctor.NoExecLogData();
                                bd.Tables[0].Clear();
                                foreach(DataRow dd in  writenodata.Tables[0].Rows)
                                {
                                    bool ff=false;
                                    foreach(DataRow aa in ddd.Tables[0].Rows)
                                    {
                                        if (aa["PARENTNO"].ToString().Trim() == dd["PARENTNO"].ToString().Trim()
                                            && aa["CHILDNO"].ToString().Trim() == dd["CHILDNO"].ToString().Trim())
                                        {
                                            ff = true;
                                            break;
                                        }
                                    }
                                    if (ff)
                                    {
                                        // For example, existing entries 3/1 and 5/1 with queued
                                        // entries 5/1 and 7/1 leave only 5/1 after the rebuild.
                                        bd.Tables[0].ImportRow(dd);
                                    }
                                }
                                // The delete is keyed by the same patient, admission and date, and
                                // it runs before the filtered set is inserted.
                                noExecLogDAO.deleteEntity(writenodata.Tables[0].Rows[0]["INHOSID"].ToString(), Convert.ToInt32(writenodata.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString()), Convert.ToDateTime(writenodata.Tables[0].Rows[0]["EXECDATE"]));
                                noExecLogDAO.insertEntity(bd);
                            }
                            else
                            {
                                noExecLogDAO.insertEntity(writenodata);
                            }
                        }
                    }
                    log.Info("---15");
                    if (Type == 1)
                    {
                        // For Type 1, the queued entries, one per executed order, are removed from
                        // the log.
                        noExecLogDAO.deleteEntity(writenodata);//删除日志
                    }
                    
                    // When the patient has no not-executed entries left, the long-term
                    // execution-failure record is updated.
                    DataSet ddds1 = noExecLogDAO.FindAllByInHosIDAndMark(entityData.Tables[0].Rows[0]["INHOSID"].ToString(), Convert.ToInt32(entityData.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString()));
                    // This check covers the whole patient and admission across all dates, after
                    // this call's log changes.
                    if (ddds1.Tables[0].Rows.Count == 0)
                    {
                        // The "长期" argument selects the long-term kind of failure record.
                        execFailLogDAO.IsHaveRecord(entityData.Tables[0].Rows[0]["INHOSID"].ToString(), Convert.ToInt32(entityData.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString()), "长期");//记录执行成功，更新医嘱执行失败记录
                    }

                    string tempids="";
                    // For a newborn, the balance change goes to the mother when charges are not
                    // split. If the baby record is missing, tempids stays empty. paysum is what
                    // remains after pharmacy-billed drugs were taken out.
                    if( (entityData.Tables[0].Rows[0]["INHOSID"].ToString().Contains("+") )
                       && (motherAndBabyIsSplitPrint=="0") )
                    {
                        DataSet dsf = inHosRecord.FindInfor(entityData.Tables[0].Rows[0]["INHOSID"].ToString());
                        if (dsf.Tables[0].Rows.Count > 0)
                        {
                            tempids = dsf.Tables[0].Rows[0]["MOTHERID"].ToString();
                        }
                    }
                    else
                    {
                        tempids=entityData.Tables[0].Rows[0]["INHOSID"].ToString();
                    }
                    //住院病人费用变更
                    inHosRecord.updateInHosChargeByInc(tempids, Convert.ToDouble(paysum));
                    // With the medicare interface on, the charges and the refreshed patient record
                    // are handed back through the ref parameters.
                    if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["住院是否使用医保接口"].DefaultValue.Trim() == "1")
                    {
                        // The ref parameters are set only when the interface is on. Otherwise they
                        // keep what the caller passed.
                        inHosChargeDetail = inHosChargeDetailData;
                        // The record is reloaded after the balance change, so it includes this
                        // call's charges.
                        inHosRecoed = (EntityData.His.Inpatient.InHosRecordData)inHosRecord.FindAll(entityData.Tables[0].Rows[0]["INHOSID"].ToString());
                    }
                    log.Info("--- 16");
                    foreach (DataRow drs1 in entityData.Tables[0].Rows)
                    {
                        if (drs1.RowState == DataRowState.Modified)
                        {
                            //更新首次执行护士和执行日期
                            string j = drs1["EXECTIMES"].ToString();
                            // An EXECTIMES of "0" on the incoming row marks the first execution.
                            // The first-execution nurse and time are stamped only then.
                            if (j == "0")
                            {
                                // The EXECTIMES checked here is the value the row arrived with.
                                // The counters updated in storage above do not change it.
                                drs1.BeginEdit();

                                drs1["FIRSTEXECNURSEID"] = OperatorID;
                                drs1["FIRSTEXECDATE"] =dt;
                                drs1.EndEdit();
                            }
                        }
                    }
                    // The whole incoming set is handed over, with the first-execution fields set
                    // only on rows executed for the first time.
                    longMedOrderdao.UpdateFirstExecEntity(entityData);
                    log.Info("--- 17");
                    // Commit is reached only when every write above succeeded. The returned rows
                    // then carry real IDs and execution counts.
                    transaction.Commit();
                    return returndata;
                }
                catch (Exception e)
                {
                    transaction.Rollback();
                    // The inner catch rolls back and rewraps, and the outer catch then wraps the
                    // exception once more.
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
                }
                finally
                {
                    access.Close();
                }
            }
            catch (Exception aa)
            {
                throw new Sylatro.ExceptionManagement.LogonException(aa.Message, aa);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 更新参数实体.
        /// </summary>
        /// <param name="entityData">参数实体类.</param>
        public void updateEntity(DataSet entityData)
        {
            // Saves the caller's execution rows through the DAO inside one transaction. Any
            // failure rolls back and is rewrapped as LogonException.
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            SingleTransaction transaction = new SingleTransaction(access);
            transaction.Begin();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO ltMedordExecDao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                ltMedordExecDao.updateEntity(entityData);
                transaction.Commit();
            }
            catch (Exception e)
            {
                transaction.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 更新急查的核准时间
        /// </summary>
        /// <param name="entityData"></param>
        public void updateApplication(DataSet entityData)
        {
            // Stamps one review time on every given row and saves the rows in one transaction.
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            SingleTransaction transaction = new SingleTransaction(access);
            transaction.Begin();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO ltMedordExecDao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                // The round trip through text drops the milliseconds from the review time.
                DateTime reviewdate = Convert.ToDateTime(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                // Every row is stamped whatever its state, so each one becomes Modified before the
                // DAO update.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    dr.BeginEdit();
                    dr["REVIEWDATE"] = reviewdate;
                    dr.EndEdit();
                }
                ltMedordExecDao.updateEntity(entityData);
                transaction.Commit();
            }
            catch (Exception e)
            {
                transaction.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }

        /// <summary>
        /// 删除参数实体.
        /// </summary>
        /// <param name="entityData">参数实体类.</param>
        public void deleteEntity(DataSet entityData)
        {
            // Hands the rows to the DAO's delete inside one transaction and rolls back on failure.
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            SingleTransaction transaction = new SingleTransaction(access);
            transaction.Begin();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO ltMedordexecDao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                ltMedordexecDao.deleteEntity(entityData);
                transaction.Commit();
            }
            catch (Exception e)
            {
                transaction.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }

        /// <summary>
        /// 根据主健查找参数实体.
        /// </summary>
        /// <param name="strKeyValue">主健值.</param>
        /// <returns>返回符合条件的参数实体类.</returns>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            // Lookups like this open their own connection, make one DAO call without a
            // transaction, and close the connection in finally.
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO ltMedordexecDao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                return ltMedordexecDao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 根据主健查找参数实体集.
        /// </summary>
        /// <param name="KeyValue">主健值集.</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // This overload hands a list of keys to the DAO in one call.
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO ltMedordExecDao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                return ltMedordExecDao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 查找要发药的静脉输液（根据科室编号）
        /// </summary>
        /// <param name="InHosOfficeID"></param>
        /// <returns></returns>
        public DataSet FindVenaLiquid(string InHosOfficeID)
        {
            // Passes the ward office to the DAO's infusion query.
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO ltMedordExecDao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                return ltMedordExecDao.FindVenaLiquid(InHosOfficeID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }
        ///  <summary>
        ///  查找要发药的静脉输液（根据住院号）
        ///  </summary>
        ///  <param name="InHosID"></param>
        ///  <param name="CurrentInHosMark"></param>
        ///  <returns></returns>
        public DataSet FindVenaLiquid(string InHosID, int CurrentInHosMark)
        {
            // Runs the same infusion query, limited to one patient and admission.
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO ltMedordExecDao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                return ltMedordExecDao.FindVenaLiquid(InHosID, CurrentInHosMark);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 静脉配置中心发药方法
        /// </summary>
        /// <param name="lTMedOrdExecDataAuditing">配置列表信息集</param>
        /// <param name="OperatorID">操作员编号</param>
        /// <param name="OperatorOfficeID">操作科室编号</param>
        /// <param name="leechdomArray">库存不足的药品名称</param>
        /// <returns>返回发药异常静脉药品数</returns>
        public int updateLTMedOrdExec(ref EntityData.His.Doctor.LTMedOrdExecData lTMedOrdExecDataAuditing, string OperatorID, string OperatorOfficeID, ref ArrayList leechdomArray)
        {
           
            // Each audited admixture group is dispensed in its own transaction. A failing group is
            // rolled back, its audit rows are reset to AUDITINGMARK 0, and the loop goes on. The
            // return value counts only groups that failed on stock.
            log.Info("---Start1   " + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);
            // flag "2" means stock is deducted here as records are sent. sjbp "1" means the
            // charges are posted here as well.
            string flag = Sylatro.Framework.Common.SystemInfo.SystemConfigs["何时减库存"].DefaultValue;
            string sjbp = Sylatro.Framework.Common.SystemInfo.SystemConfigs["是否启用药房发药记账配置"].DefaultValue;
            int hendlingLeechdomError = 0;//发药异常数量

            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            // One transaction object is begun and ended once per group, then once more for the
            // final query.
            SingleTransaction transaction = new SingleTransaction(access);
            try
            {


                DateTime dt;
                // The text round trip drops milliseconds. This time stamps send rows, audits and
                // the caller's rows.
                dt = Convert.ToDateTime(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                // Office name and ID come from the caller's first row, so an empty input set fails
                // here.
                string inhosOffice = ((DataSet)lTMedOrdExecDataAuditing).Tables[0].Rows[0]["INHOSOFFICE"].ToString().Trim();
                string inhosOfficeID = ((DataSet)lTMedOrdExecDataAuditing).Tables[0].Rows[0]["INHOSOFFICEID"].ToString().Trim();

                //取静脉发药单号
                string avd = "JP" + EntityDAO.His.Pharmacy.PharmacyMaxID.GetMaxSerialNo(access, "JPSendLeechdomNum", "静脉配置中心科室发药序号").PadLeft(8, '0');

                EntityDAO.His.Doctor.LTMedOrdExecDAO dao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                // The send set is cleared at the start of each group, so the insert below carries
                // only that group's rows.
                EntityData.His.Pharmacy.InHosSendLeechdomData sendLeechdomDetailData = new EntityData.His.Pharmacy.InHosSendLeechdomData();
                EntityDAO.His.Pharmacy.InHosSendLeechdomDAO InHosSendLeechdomDAO = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(access);
                EntityDAO.His.Inpatient.InHosLeechdomRecordDAO ilrdao = new EntityDAO.His.Inpatient.InHosLeechdomRecordDAO(access);
                EntityData.His.Doctor.LTMedOrdExecData datas = new EntityData.His.Doctor.LTMedOrdExecData();
                // FindParentNo lists the office's pending groups. The caller's rows only decide
                // which of them are sent.
                DataSet ddss = dao.FindParentNo(inhosOfficeID);
                foreach (DataRow dr in ddss.Tables[0].Rows)
                {
                    // A group is one patient, parent order, original batch and operate time. Only
                    // groups audited by the caller (AUDITINGMARK not "0") are sent.
                    string parentno = "INHOSID = '" + dr["INHOSID"].ToString().Trim() + "' AND PARENTNO = '" + dr["PARENTNO"].ToString().Trim() + "' AND ORIBATCH = '" + dr["ORIBATCH"].ToString().Trim() + "' AND OPERATETIME = '" + dr["OPERATETIME"].ToString().Trim() + "'";
                    // The caller's rows are matched by patient, parent number, original batch and
                    // operate time, all as quoted text. OPERATETIME must therefore print the same
                    // way in both sets.
                    DataRow[] row = ((DataSet)lTMedOrdExecDataAuditing).Tables[0].Select(parentno);
                    // Only the first matching row's mark is read, and it stands for the whole
                    // group.
                    if (row.Length > 0 && row[0]["AUDITINGMARK"].ToString() != "0")
                    {
                        
                        transaction.Begin();
                        // The group's stored execution rows are loaded so that they can receive
                        // the audit stamp.
                        datas = (EntityData.His.Doctor.LTMedOrdExecData)dao.FindExecInfoByParentNo(dr["INHOSID"].ToString().Trim(), dr["PARENTNO"].ToString().Trim(), dr["ORIBATCH"].ToString().Trim(), Convert.ToDateTime(dr["OPERATETIME"]));
                        ((DataSet)sendLeechdomDetailData).Clear();

                        // Each dispensing record of the group becomes one send row below.
                        EntityData.His.Inpatient.InHosLeechdomRecordData inhosleechdomdata = (EntityData.His.Inpatient.InHosLeechdomRecordData)dao.FindLeechdomRecordByParentNo(dr["INHOSID"].ToString().Trim(), dr["PARENTNO"].ToString().Trim(), dr["ORIBATCH"].ToString().Trim(), Convert.ToDateTime(dr["OPERATETIME"]));

                        // A group with no drug records is not sent, and its audit rows are reset.
                        if (!(inhosleechdomdata.Tables[0].Rows.Count > 0))
                        {
                            log.Info("静脉配置中心查询药品记录: 住院号:" + dr["INHOSID"].ToString().Trim() + " 父医嘱号: " + dr["PARENTNO"].ToString().Trim() + " 批次: " + dr["ORIBATCH"].ToString().Trim() + " 没有找到药品记录!");
                            // Rollback closes the transaction begun for this group. Nothing had
                            // been written for it.
                            transaction.Rollback();
                            foreach (DataRow ddr in row)
                            {
                                DataRow ddrs = ddr;
                                ddrs.BeginEdit();
                                ddrs["AUDITINGMARK"] = 0;
                                ddrs.EndEdit();
                            }
                        }
                        else
                        {
                            // sul records whether the last stock deduction worked. It is read only
                            // when flag is "2".
                            int sul = 0;
                            try
                            {
                                foreach (DataRow dr1 in inhosleechdomdata.Tables[0].Rows)
                                {
                                    dr1.BeginEdit();
                                    // The changed mark is saved later through GetChanges, together
                                    // with the group's other records.
                                    dr1["SENDLEECHDOMMARK"] = 1;
                                    dr1.EndEdit();

                                    DataRow sendRow = sendLeechdomDetailData.Tables[0].NewRow();
                                    sendRow["ID"] = 1;
                                    sendRow["AMOUNT"] = dr1["AMOUNT"].ToString().Trim();
                                    sendRow["BILLOFDOCTORID"] = dr1["BILLOFDOCTORID"].ToString().Trim();
                                    sendRow["BILLOFOFFICEID"] = dr1["BILLOFOFFICEID"].ToString().Trim();
                                    sendRow["CURRENTINHOSMARK"] = dr1["CURRENTINHOSMARK"].ToString().Trim();
                                    sendRow["DETAILACCOUNTID"] = dr1["DETAILACCOUNTID"].ToString().Trim();
                                    sendRow["DOSAGE"] = dr1["DOSAGE"].ToString().Trim();
                                    sendRow["DOSAGEPHYSICIANID"] = OperatorID;
                                    sendRow["ECIPEOPERATEDATE"] = dr1["OPERATEDATE"];
                                    sendRow["ECIPEOPERATORID"] = dr1["OPERATORID"].ToString().Trim();
                                    sendRow["ECIPESTOREROOMID"] = dr1["STOREROOMID"].ToString().Trim();
                                    sendRow["EXECPHARMACYID"] = dr1["STOREROOMID"].ToString().Trim();
                                    sendRow["INHOSID"] = dr1["INHOSID"].ToString().Trim();
                                    sendRow["LEAVEHOSLEECHDOM"] = dr1["LEAVEHOSLEECHDOM"];
                                    sendRow["LEECHDOMNO"] = dr1["LEECHDOMNO"].ToString().Trim();
                                    sendRow["LEECHDOMSTATE"] = 0;
                                    sendRow["MONEY"] = dr1["MONEY"];
                                    sendRow["OCCUROFFICEID"] = dr1["OCCUROFFICEID"].ToString().Trim();
                                    sendRow["OPERATEDATE"] = dt;
                                    sendRow["OPERATORID"] = OperatorID;
                                    sendRow["UNITPRICE"] = dr1["UNITPRICE"];
                                    sendRow["SERIALNO"] = dr1["SERIALNO"];
                                    sendRow["FREQ"] = dr1["FREQ"];
                                    sendRow["DOSE"] = dr1["DOSE"];
                                    sendRow["DOSEUNIT"] = dr1["DOSEUNIT"];
                                    // APPLYID ties every send row of this call to the single
                                    // dispensing number fetched at the start.
                                    sendRow["APPLYID"] = avd;
                                    sendLeechdomDetailData.Tables[0].Rows.Add(sendRow);
                                    // When stock is deducted at dispensing ("2"), the first item
                                    // short of stock ends the group. Its name is added once to
                                    // leechdomArray, and the group is rolled back and counted as
                                    // an error.
                                    if (flag == "2")
                                    {
                                        try
                                        {
                                            EntityDAO.His.Storeroom.CountDrugstoreProxy cdp = new EntityDAO.His.Storeroom.CountDrugstoreProxy(access);
                                            // Any exception from the deduction is treated as short
                                            // stock for this record.
                                            cdp.MinusInHosStore(dr1);
                                            sul = 1;
                                        }
                                        catch (Exception e)
                                        {
                                            log.Info("静脉配置中心减库存:" + e.Message + "," + dr1["LEECHDOMNAME"].ToString());
                                            sul = 0;
                                            // RejectChanges undoes the mark on this record only.
                                            // Records handled earlier keep theirs in memory, but
                                            // the group is rolled back below.
                                            dr1.RejectChanges();
                                            int ce = leechdomArray.IndexOf(dr1["LEECHDOMNAME"].ToString());
                                            if (ce < 0)
                                            {
                                                leechdomArray.Add(dr1["LEECHDOMNAME"].ToString());
                                            }
                                            // break leaves the record loop with sul 0, so the
                                            // check after the loop rolls the group back and counts
                                            // it.
                                            break;
                                        }
                                    }
                                }

                            }
                            catch (Exception e)
                            {
                                log.Info("静脉配置中心处理发药实体:" + e.Message + "住院号:" + dr["INHOSID"].ToString().Trim() + " 父医嘱号: " + dr["PARENTNO"].ToString().Trim() + " 批次: " + dr["ORIBATCH"].ToString().Trim() + " 静脉配置中心处理发药实体失败!");
                                transaction.Rollback();
                                foreach (DataRow ddr in row)
                                {
                                    DataRow ddrs = ddr;
                                    ddrs.BeginEdit();
                                    ddrs["AUDITINGMARK"] = 0;
                                    ddrs.EndEdit();
                                }
                                // continue moves to the next group. This group is reset but not
                                // counted as a stock error.
                                continue;
                            }
                           
                            if ("2" == flag)
                            {
                                if (sul == 0)
                                {
                                    transaction.Rollback();
                                    foreach (DataRow ddr in row)
                                    {
                                        DataRow ddrs = ddr;
                                        ddrs.BeginEdit();
                                        ddrs["AUDITINGMARK"] = 0;
                                        ddrs.EndEdit();
                                    }
                                    // This is the only place where the error count rises.
                                    hendlingLeechdomError = hendlingLeechdomError + 1;
                                    continue;
                                }

                            }


                            // Every execution row of the group gets the audit time and operator.
                            foreach (DataRow dr1 in ((DataSet)datas).Tables[0].Rows)
                            {
                                dr1.BeginEdit();
                                dr1["AUDITINGDATE"] = dt;
                                dr1["AUDITINGOPERATORID"] = OperatorID;
                                // Mark 1 means the group is dispensed. Mark 2 means it is picked
                                // up for preparation, and the config mode is set to "领配" both in
                                // storage and on the caller's rows.
                                if (row[0]["AUDITINGMARK"].ToString() == "1")
                                {
                                    dr1["AUDITINGMARK"] = 1;    //要发药的						
                                }
                                else if (row[0]["AUDITINGMARK"].ToString() == "2")
                                {
                                    dr1["AUDITINGMARK"] = 2;  //要领配的 
                                    dr1["CONFIGMODE"] = "领配";
                                    foreach (DataRow r in row)
                                    {
                                        DataRow auditingRow = r;
                                        // The caller's rows are changed in memory, so the returned
                                        // data shows "领配" for the group.
                                        auditingRow["CONFIGMODE"] = "领配";
                                    }
                                }

                                dr1.EndEdit();
                            }

                            try
                            {
                                // The three writes run in order: send rows, dispensing marks, then
                                // audit stamps. A failure in any of them rolls back the group.
                                InHosSendLeechdomDAO.insertEntity(sendLeechdomDetailData);//插入发药数据
                                ilrdao.updateEntity(((DataSet)inhosleechdomdata).GetChanges());//更新药品
                                dao.updateEntity(datas);          //更新发药信息
                            }
                            catch (Exception e)
                            {
                                log.Info("静脉配置中心插入发药数据，更新药品记录: " + e.Message + "住院号:" + dr["INHOSID"].ToString().Trim() + " 父医嘱号: " + dr["PARENTNO"].ToString().Trim() + " 批次: " + dr["ORIBATCH"].ToString().Trim() + " 静脉配置中心插入发药数据,更新药品记录失败!");
                                transaction.Rollback();
                                foreach (DataRow ddr in row)
                                {
                                    DataRow ddrs = ddr;
                                    ddrs.BeginEdit();
                                    ddrs["AUDITINGMARK"] = 0;
                                    ddrs.EndEdit();
                                }
                                continue;
                            }


                            // With pharmacy charging on, each selected (PITCHON) dispensing row is
                            // billed once per detail account ID. The flag is then cleared so the
                            // same ID is not billed again as the loop reaches its other rows.
                            if (sjbp == "1")
                            {
                                try
                                {
                                    BusinessRules.His.Pharmacy.InHosSendLeechdomRules rules = new BusinessRules.His.Pharmacy.InHosSendLeechdomRules();
                                    foreach (DataRow ds1 in ((DataSet)inhosleechdomdata).Tables[0].Rows)
                                    {
                                        // Rows sharing a detail account ID are billed together in
                                        // one call.
                                        DataRow[] drs = ((DataSet)inhosleechdomdata).Tables[0].Select("DETAILACCOUNTID = '" + ds1["DETAILACCOUNTID"].ToString() + "' and PITCHON = true");
                                        if (drs.Length > 0)
                                        {
                                            // Only the first send row is passed, together with the
                                            // matched dispensing rows, the time and the shared
                                            // connection.
                                            rules.InHosChargeDetail(drs, sendLeechdomDetailData.Tables[0].Rows[0], dt, access);
                                            foreach (DataRow dr2 in drs)
                                            {
                                                dr2.BeginEdit();
                                                dr2["PITCHON"] = false;
                                                dr2.EndEdit();
                                            }
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                    log.Info("静脉配置中心发药记账:" + e.Message + "住院号:" + dr["INHOSID"].ToString().Trim() + " 父医嘱号: " + dr["PARENTNO"].ToString().Trim() + " 批次: " + dr["ORIBATCH"].ToString().Trim() + " 静脉配置中心发药记账失败!");
                                    transaction.Rollback();
                                    foreach (DataRow ddr in row)
                                    {
                                        DataRow ddrs = ddr;
                                        ddrs.BeginEdit();
                                        ddrs["AUDITINGMARK"] = 0;
                                        ddrs.EndEdit();
                                    }
                                    continue;
                                }
                            }
                            // A preparation fee is charged only for dispensed "冲配" groups with
                            // more than one component. The single fee uses the highest unit price
                            // among the components' preparation items, at an amount of 1.
                            if (row[0]["AUDITINGMARK"].ToString() == "1" && row[0]["CONFIGMODE"].ToString() == "冲配" && row.Length > 1)
                            {
                                try
                                {
                                    DataSet dss = new DataSet();
                                    EntityDAO.His.Inpatient.InHosRecordDAO dao1 = new EntityDAO.His.Inpatient.InHosRecordDAO(access);
                                    decimal price = 0;
                                    string iii = string.Empty;
                                    string jjj = string.Empty;
                                    foreach (DataRow ds1 in row)
                                    {
                                        DataRow associatedrownew = ds1;
                                        // Each component's DRUGTRUTHACTION is passed to
                                        // FindPreparation, and components with no result are
                                        // skipped. For example, components priced 3.00 and 5.00
                                        // give one fee of 5.00.
                                        dss = dao1.FindPreparation(associatedrownew["DRUGTRUTHACTION"].ToString());
                                        if (dss.Tables[0].Rows.Count > 0)
                                        {
                                            if (Convert.ToDecimal(dss.Tables[0].Rows[0]["UNITPRICE"]) > price)
                                            {
                                                price = Convert.ToDecimal(dss.Tables[0].Rows[0]["UNITPRICE"]);
                                                iii = dss.Tables[0].Rows[0]["ITEMID"].ToString();
                                                jjj = dss.Tables[0].Rows[0]["ESPECIALCHECK"].ToString();
                                            }
                                        }
                                    }

                                    // No fee is charged when no component had a preparation item.
                                    if (iii != string.Empty)
                                    {
                                        decimal paysum = 0;
                                        EntityData.His.Inpatient.InHosChargeDetailData preparationdata = new EntityData.His.Inpatient.InHosChargeDetailData();
                                        DataRow preparation = preparationdata.Tables[0].NewRow();
                                        preparation["INHOSID"] = ((DataSet)datas).Tables[0].Rows[0]["INHOSID"];
                                        preparation["CURRENTINHOSMARK"] = ((DataSet)datas).Tables[0].Rows[0]["CURRENTINHOSMARK"];
                                        preparation["DIAGNOSEID"] = ((DataSet)datas).Tables[0].Rows[0]["DIAGNOSEID"];
                                        // The fee row gets new detail account and bill IDs from
                                        // the patient's serial numbers.
                                        preparation["DETAILACCOUNTID"] = EntityDAO.His.Inpatient.InHosMaxSerialNo.GetMaxDetailAccountID(access, ((DataSet)datas).Tables[0].Rows[0]["INHOSID"].ToString());
                                        preparation["BILLID"] = EntityDAO.His.Inpatient.InHosMaxSerialNo.GetMaxBillID(access, ((DataSet)datas).Tables[0].Rows[0]["INHOSID"].ToString());
                                        preparation["CANCELMARK"] = 0;
                                        // The billing office is taken from the caller's first row,
                                        // and the executing office is the operator's office.
                                        preparation["BILLOFOFFICEID"] = ((DataSet)lTMedOrdExecDataAuditing).Tables[0].Rows[0]["BILLOFOFFICEID"];
                                        preparation["EXECOFFICEID"] = OperatorOfficeID;
                                        preparation["OPERATEDATE"] = DateTime.Now;
                                        preparation["OPERATORID"] = OperatorID;
                                        preparation["ACCOUNTSTYPE"] = "记帐";
                                        preparation["CASHDEFRAY"] = 0;
                                        preparation["ACCOUNTDEFRAY"] = 0;
                                        preparation["DISCOUNTPAY"] = 0;
                                        preparation["SELFMONEYPAY"] = 0;
                                        preparation["ORDERID"] = 0;
                                        preparation["OCCURDATE"] = DateTime.Now;
                                        preparation["ESCAPECHARGEMARK"] = 0;
                                        preparation["ITEMID"] = iii;
                                        preparation["UNITPRICE"] = price;
                                        preparation["AMOUNT"] = 1;
                                        preparation["MONEY"] = price;
                                        preparation["MEDICARETYPE"] = jjj;
                                        ((DataSet)preparationdata).Tables[0].Rows.Add(preparation);
                                        // paysum holds only this fee, so the balance rises by
                                        // exactly that amount.
                                        paysum = paysum + Convert.ToDecimal(preparation["MONEY"]);
                                        EntityDAO.His.Inpatient.InHosChargeDetailDAO ss = new EntityDAO.His.Inpatient.InHosChargeDetailDAO(access);
                                        ss.insertEntity(preparationdata);
                                        int o = dao1.UpdateInHosMoney(((DataSet)preparationdata).Tables[0].Rows[0]["INHOSID"].ToString().Trim(), ((DataSet)preparationdata).Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString().Trim(), paysum);
                                        // If the balance update changes no row, it is treated as
                                        // failure and the whole group is rolled back.
                                        if (!(o > 0))
                                        {
                                            log.Info("静脉配置中心更新病人档案: 住院号:" + dr["INHOSID"].ToString().Trim() + " 父医嘱号: " + dr["PARENTNO"].ToString().Trim() + " 批次: " + dr["ORIBATCH"].ToString().Trim() + " 更新病人档案失败!");
                                            transaction.Rollback();
                                            foreach (DataRow ddr in row)
                                            {
                                                DataRow ddrs = ddr;
                                                ddrs.BeginEdit();
                                                ddrs["AUDITINGMARK"] = 0;
                                                ddrs.EndEdit();
                                            }
                                            continue;
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                    log.Info("静脉配置中心处理液体配置费:" + e.Message + "住院号:" + dr["INHOSID"].ToString().Trim() + " 父医嘱号: " + dr["PARENTNO"].ToString().Trim() + " 批次: " + dr["ORIBATCH"].ToString().Trim() + " 静脉配置中心处理液体配置费失败!");
                                    transaction.Rollback();
                                    foreach (DataRow ddr in row)
                                    {
                                        DataRow ddrs = ddr;
                                        ddrs.BeginEdit();
                                        ddrs["AUDITINGMARK"] = 0;
                                        ddrs.EndEdit();
                                    }
                                    continue;
                                }
                            }
                            // Commit is reached only when every step for this group succeeded.
                            transaction.Commit();
                        }

                    }
                    else
                    {
                        continue;
                    }

                }
                // When no groups were waiting for the office, every audited row is reset to 0. All
                // rows get the audit time either way.
                foreach (DataRow dr in ((DataSet)lTMedOrdExecDataAuditing).Tables[0].Rows)
                {
                    DataRow ssss = (DataRow)dr;
                    ssss.BeginEdit();
                    if (ddss.Tables[0].Rows.Count == 0)
                    {
                        ssss["AUDITINGMARK"] = 0;
                    }
                    ssss["AUDITINGDATE"] = dt;
                    ssss.EndEdit();
                }
                log.Info("---xyz  " + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);
                // A last transaction wraps only the query of send details for the dispensing
                // number.
                transaction.Begin();

                try
                {
                    // A failure here is only logged, and the commit below still runs.
                    DataSet sendLeechdomInfo = InHosSendLeechdomDAO.FindSendLeechdomInfo(avd);//药房药品出入库明细帐表
                }
                catch (Exception e)
                {
                    log.Info("静脉配置中心处理药房药品出入库明细帐表失败! " + inhosOffice + "  发药序号:" + avd + " " + e.Message);
                }
                transaction.Commit();
                log.Info("---Start2  " + System.DateTime.Now + "." + System.DateTime.Now.Millisecond);
                return hendlingLeechdomError;
            }
            catch (Exception e)
            {
                log.Info("静脉配置中心:" + e.Message);
                transaction.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
            
        }
        /// <summary>
        /// 根据住院号查找静脉输液
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet FindVenaLiquidByInHosID(string InHosID)
        {
            // Passes the inpatient number to the DAO's infusion query for that patient.
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO ltMedordExecDao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                return ltMedordExecDao.FindVenaLiquidByInHosID(InHosID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 查找静脉发药情况(根据科室编号)
        /// </summary>
        /// <param name="InHosOfficeID"></param>
        /// <returns></returns>
        public DataSet FindVenaLiquidByInHosOffice(string InHosOfficeID)
        {
            // Passes the ward office to the DAO's dispensing-status query.
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO ltMedordExecDao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                return ltMedordExecDao.FindVenaLiquidByInHosOffice(InHosOfficeID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 静脉发药清单(主表)
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="inhosOfficeID"></param>
        /// <returns></returns>
        public DataSet VenaLiquidSendListing(DateTime StartTime, string inhosOfficeID)
        {
            // Passes start time and office to the DAO for the summary listing.
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO ltMedordExecDao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                return ltMedordExecDao.VenaLiquidSendListing(StartTime, inhosOfficeID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 静脉发药清单(明细表)
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="inhosOfficeID"></param>
        /// <returns></returns>
        public DataSet VenaLiquidSendDetail(DateTime StartTime, string inhosOfficeID)
        {
            // Passes the same start time and office to the DAO for the detail listing.
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO ltMedordExecDao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                return ltMedordExecDao.VenaLiquidSendDetail(StartTime, inhosOfficeID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 静脉运行中心退药打印清单
        /// </summary>
        public DataSet VenaLiquidReturnDetail(DateTime StartTime)
        {
            // Passes only the start time, so the list is not limited to one office.
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO ltMedordExecDao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                return ltMedordExecDao.VenaLiquidReturnDetail(StartTime);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 查找要退药的静脉输液的审核日期（根据科室编号）
        /// </summary>
        /// <param name="InHosOfficeID"></param>
        /// <returns></returns>
        public string FindAuditingExecDate(string InHosOfficeID)
        {
            // Returns the DAO's audit date text for the office as it is.
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO ltMedordExecDao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                return ltMedordExecDao.FindAuditingExecDate(InHosOfficeID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 根据住院号查找停止的药品
        /// </summary>
        /// <returns></returns>
        public DataSet QuaryStopLeechdom(string InHosID)
        {
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO ltMedordExecDao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                // The stop and return queries look back two days from now.
                return ltMedordExecDao.QuaryStopLeechdom(InHosID, System.DateTime.Now.AddDays(-2.0));
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 查找退药申请单(药品)
        /// </summary>
        /// <returns></returns>
        public DataSet QuaryReturnApplicationLeechdom()
        {
            // The two-day window is measured from the current time, not from midnight.
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO ltMedordExecDao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                return ltMedordExecDao.QuaryReturnApplicationLeechdom(DateTime.Now.AddDays(-2.0));
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 查找退药申请单(按科室)
        /// </summary>
        /// <returns></returns>
        public DataSet QuaryReturnApplicationLeechdom(string InHosOfficeID)
        {
            // Runs the same two-day query, limited to one ward office.
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO ltMedordExecDao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                return ltMedordExecDao.QuaryReturnApplicationLeechdom(DateTime.Now.AddDays(-2.0), InHosOfficeID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 根据主表审核日期查找停止的药品(按科室编号)
        /// </summary>
        /// <param name="InHosOfficeID"></param>
        /// <returns></returns>
        public DataSet QuaryStopLeechdomByInHosOfficeID(string InHosOfficeID)
        {
            // Uses the same two-day window as the patient-based stop query.
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO ltMedordExecDao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                return ltMedordExecDao.QuaryStopLeechdomByInHosOfficeID(InHosOfficeID, System.DateTime.Now.AddDays(-2.0));
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 药品计价及记帐(退药)
        /// </summary>
        /// <param name="lTMedOrdExecReturnData"></param>
        public DataSet VenaLiquidReturnLeechdom(DataSet lTMedOrdExecReturnData, string InHosID, string ParentNo, string ConfigBatch, string AuditingDate, string ExecDate, string OperatorID)
        {
            // Returns one admixture group. Each matching row's dispensing is reversed through the
            // pharmacy rules, and a preparation fee may be refunded, all in one transaction.
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            SingleTransaction transaction = new SingleTransaction(access);
            // Milliseconds are dropped, and this time stamps the refund row.
            DateTime dt = Convert.ToDateTime(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // This DAO is used for the preparation lookups and for the final balance change.
            EntityDAO.His.Inpatient.InHosRecordDAO dddd = new EntityDAO.His.Inpatient.InHosRecordDAO(access);
            try
            {
                // preparationPay tracks the highest preparation unit price found among the
                // returned rows, and preparationItemID holds its item.
                decimal preparationPay = 0;
                string preparationItemID = string.Empty;
                // returnstate starts at 0, so a group with no matching rows refunds nothing and
                // commits with an empty result.
                int returnstate = 0;
                transaction.Begin();
                // The rows being returned are one group, selected by patient, parent order, batch,
                // audit time and execution time.
                DataRow[] row = ((DataSet)lTMedOrdExecReturnData).Tables[0].Select("INHOSID = '" + InHosID + "' AND PARENTNO = '" + ParentNo + "' AND CONFIGBATCH = '" + ConfigBatch + "' AND AUDITINGDATE = '" + AuditingDate + "' AND OPERATETIME = '" + ExecDate + "'");
                // The clone receives the rows that were returned and becomes the result.
                DataSet lTMedOrdExecReturnDetail = lTMedOrdExecReturnData.Clone();
                lTMedOrdExecReturnDetail.Clear();
                foreach (DataRow dr in row)
                {
                    try
                    {
                        EntityDAO.His.Pharmacy.InHosSendLeechdomDAO inhossendleechdomdao = new EntityDAO.His.Pharmacy.InHosSendLeechdomDAO(access);
                        BusinessRules.His.Pharmacy.InHosSendLeechdomRules rule = new BusinessRules.His.Pharmacy.InHosSendLeechdomRules();
                        EntityData.His.Pharmacy.InHosSendLeechdomData sendleechdomdata = new EntityData.His.Pharmacy.InHosSendLeechdomData();
                        // The dispensing is found by the row's patient and detail account ID.
                        sendleechdomdata = (EntityData.His.Pharmacy.InHosSendLeechdomData)inhossendleechdomdao.QueryInHosSendLeechdomByDetailID(dr["INHOSID"].ToString().Trim(), dr["DETAILACCOUNTID"].ToString().Trim());
                        if (!(((DataSet)sendleechdomdata).Tables[0].Rows.Count > 0))
                        {
                            log.Info("静脉配置中心退药方法查询发药信息:" + dr["INHOSID"].ToString().Trim() + dr["DETAILACCOUNTID"].ToString().Trim() + "没有找到明细号!");
                            throw new Sylatro.ExceptionManagement.LogonException("没有找到明细号: " + dr["DETAILACCOUNTID"].ToString().Trim() + " 的发药信息!");
                        }
                        // Each drug is returned through the pharmacy rules. Only the state
                        // returned for the last row decides whether the preparation fee is
                        // refunded.
                        returnstate = rule.ReturnInHosMedicine_Rules(access, sendleechdomdata, OperatorID);
                        // A row joins the result only after its return succeeded.
                        lTMedOrdExecReturnDetail.Tables[0].ImportRow(dr);
                        //取得配置费
                        if (row.Length > 1 && row[0]["CONFIGMODE"].ToString() == "冲配")
                        {
                            DataSet preparationds = new DataSet();
                            preparationds = dddd.FindPreparation(dr["DRUGTRUTHACTION"].ToString());
                            if (preparationds.Tables[0].Rows.Count > 0)
                            {
                                // For example, prices of 4.00 then 6.00 leave 6.00 and the second
                                // item. An equal later price keeps the first item.
                                if (Convert.ToDecimal(preparationds.Tables[0].Rows[0]["UNITPRICE"]) > preparationPay)
                                {
                                    preparationPay = Convert.ToDecimal(preparationds.Tables[0].Rows[0]["UNITPRICE"]);
                                    preparationItemID = preparationds.Tables[0].Rows[0]["ITEMID"].ToString();
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        log.Info("静脉配置中心退药方法处理药品记录:" + e.Message);
                        // The inner catch rewraps as a plain Exception. The outer catch rolls back
                        // the whole group and rewraps as LogonException.
                        throw new System.Exception(e.Message, e);
                    }
                }
                // State 2 refunds the preparation fee. A copy of the original charge is inserted
                // with CANCELMARK 2 and MONEY negated, and the original is marked CANCELMARK 1.
                if (returnstate == 2)
                {
                    if (preparationItemID != string.Empty)
                    {
                        try
                        {
                            EntityDAO.His.Inpatient.InHosChargeDetailDAO inhoschargedetaildao = new EntityDAO.His.Inpatient.InHosChargeDetailDAO(access);
                            EntityData.His.Inpatient.InHosChargeDetailData inhoschargedetaildata = new EntityData.His.Inpatient.InHosChargeDetailData();
                            // The fee charge is found by patient and fee item only.
                            inhoschargedetaildata = (EntityData.His.Inpatient.InHosChargeDetailData)inhoschargedetaildao.QuaryPreparationCharge(InHosID, preparationItemID);
                            EntityData.His.Inpatient.InHosChargeDetailData inhoschargedetaildata1 = new EntityData.His.Inpatient.InHosChargeDetailData();
                            // With no matching fee charge, nothing is refunded and the return
                            // still commits.
                            if (((DataSet)inhoschargedetaildata).Tables[0].Rows.Count > 0)
                            {
                                DataRow dddrr = inhoschargedetaildata1.Tables[0].NewRow();
                                dddrr["INHOSID"] = ((DataSet)inhoschargedetaildata).Tables[0].Rows[0]["INHOSID"];
                                dddrr["CURRENTINHOSMARK"] = ((DataSet)inhoschargedetaildata).Tables[0].Rows[0]["CURRENTINHOSMARK"];
                                dddrr["DIAGNOSEID"] = ((DataSet)inhoschargedetaildata).Tables[0].Rows[0]["DIAGNOSEID"];
                                // The reversal keeps the original detail account and bill IDs, so
                                // both rows share them.
                                dddrr["DETAILACCOUNTID"] = ((DataSet)inhoschargedetaildata).Tables[0].Rows[0]["DETAILACCOUNTID"];
                                dddrr["BILLID"] = ((DataSet)inhoschargedetaildata).Tables[0].Rows[0]["BILLID"];
                                // CANCELMARK 2 marks the reversal row, and the original is set to
                                // 1 just below.
                                dddrr["CANCELMARK"] = 2;
                                dddrr["BILLOFOFFICEID"] = ((DataSet)inhoschargedetaildata).Tables[0].Rows[0]["BILLOFOFFICEID"];
                                dddrr["EXECOFFICEID"] = ((DataSet)inhoschargedetaildata).Tables[0].Rows[0]["EXECOFFICEID"];
                                dddrr["OPERATEDATE"] = dt;
                                dddrr["OPERATORID"] = OperatorID;
                                dddrr["ACCOUNTSTYPE"] = ((DataSet)inhoschargedetaildata).Tables[0].Rows[0]["ACCOUNTSTYPE"];
                                dddrr["CASHDEFRAY"] = ((DataSet)inhoschargedetaildata).Tables[0].Rows[0]["CASHDEFRAY"];
                                dddrr["ACCOUNTDEFRAY"] = ((DataSet)inhoschargedetaildata).Tables[0].Rows[0]["ACCOUNTDEFRAY"];
                                dddrr["DISCOUNTPAY"] = ((DataSet)inhoschargedetaildata).Tables[0].Rows[0]["DISCOUNTPAY"];
                                dddrr["SELFMONEYPAY"] = ((DataSet)inhoschargedetaildata).Tables[0].Rows[0]["SELFMONEYPAY"];
                                dddrr["ORDERID"] = ((DataSet)inhoschargedetaildata).Tables[0].Rows[0]["ORDERID"];
                                dddrr["OCCURDATE"] = dt;
                                dddrr["ESCAPECHARGEMARK"] = ((DataSet)inhoschargedetaildata).Tables[0].Rows[0]["ESCAPECHARGEMARK"];
                                dddrr["ITEMID"] = ((DataSet)inhoschargedetaildata).Tables[0].Rows[0]["ITEMID"];
                                dddrr["UNITPRICE"] = ((DataSet)inhoschargedetaildata).Tables[0].Rows[0]["UNITPRICE"];
                                dddrr["AMOUNT"] = ((DataSet)inhoschargedetaildata).Tables[0].Rows[0]["AMOUNT"];
                                // For example, an original MONEY of 5.00 gives a reversal of
                                // -5.00.
                                dddrr["MONEY"] = Convert.ToDecimal(((DataSet)inhoschargedetaildata).Tables[0].Rows[0]["MONEY"]) * -1;
                                dddrr["MEDICARETYPE"] = ((DataSet)inhoschargedetaildata).Tables[0].Rows[0]["MEDICARETYPE"];
                                ((DataSet)inhoschargedetaildata1).Tables[0].Rows.Add(dddrr);
                                ((DataSet)inhoschargedetaildata).Tables[0].Rows[0].BeginEdit();
                                ((DataSet)inhoschargedetaildata).Tables[0].Rows[0]["CANCELMARK"] = 1;
                                ((DataSet)inhoschargedetaildata).Tables[0].Rows[0].EndEdit();
                                EntityDAO.His.Inpatient.InHosChargeDetailDAO inhosdao = new EntityDAO.His.Inpatient.InHosChargeDetailDAO(access);
                                inhosdao.insertEntity(inhoschargedetaildata1);
                                // The balance change that follows passes the original charge's
                                // MONEY, read after its CANCELMARK became 1.
                                inhosdao.updateEntity(inhoschargedetaildata);

                                //更新住院病人档案余额
                                dddd.updateInHosCharge(InHosID, Convert.ToDouble(((DataSet)inhoschargedetaildata).Tables[0].Rows[0]["MONEY"]));
                            }
                        }
                        catch (Exception e)
                        {
                            log.Info("静脉配置中心退药方法处理配置费:" + e.Message);
                            throw new System.Exception(e.Message, e);
                        }
                    }
                }
                transaction.Commit();
                return lTMedOrdExecReturnDetail;
            }
            catch (Exception ex)
            {
                log.Info("静脉配置中心退药:" + ex.Message);
                transaction.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                access.Close();
            }
        }
       
        /// <summary>
        /// 根据住院号查找未记账的执行信息
        /// </summary>
        /// <returns></returns>
        public DataSet QuaryNotChargeByInHosID(string InHosID)
        {
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO ltMedordExecDao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                return ltMedordExecDao.QuaryNotChargeByInHosID(InHosID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 更新报尾并退回药品实体.
        /// </summary>
        /// <param name="entityData">参数实体类.</param>
        public void updateBatch(DataSet entityData)
        {
            // Resets AUDITINGMARK to 0 on every given row and saves the rows in one transaction.
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            SingleTransaction transaction = new SingleTransaction(access);
            transaction.Begin();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO ltMedordExecDao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    dr.BeginEdit();
                    // Mark 0 is the unaudited state, the same one updateLTMedOrdExec gives to
                    // groups it could not send.
                    dr["AUDITINGMARK"] = 0;
                    dr.EndEdit();
                }
                ltMedordExecDao.updateEntity(entityData);
                transaction.Commit();
            }
            catch (Exception e)
            {
                transaction.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 查找审核日期
        /// </summary>
        /// <returns></returns>
        public DataSet QuaryOfficeAuditingDate(string InHosOfficeID)
        {
            // Looks up the office's audit dates over the last two days.
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO ltMedordExecDao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                return ltMedordExecDao.QuaryOfficeAuditingDate(InHosOfficeID, System.DateTime.Now.AddDays(-2.0));
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 根据主表审核日期查找停止的药品(按科室编号)
        /// </summary>
        /// <param name="InHosOfficeID"></param>
        /// <param name="AuditingDate"></param>
        /// <param name="CONFIGBATCH"></param>
        /// <returns></returns>
        public DataSet QuaryStopLeechdomByInHosOfficeID(string InHosOfficeID, string AuditingDate, string CONFIGBATCH)
        {
            // Passes the audit date as text, together with the two-day window and the batch.
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO ltMedordExecDao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                return ltMedordExecDao.QuaryStopLeechdomByInHosOfficeID(InHosOfficeID, AuditingDate, System.DateTime.Now.AddDays(-2.0), CONFIGBATCH);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// Opens a connection for one DAO count query and closes it.
        /// </summary>
        public DataSet QuaryMedordCount()
        {
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO ltMedordExecDao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                return ltMedordExecDao.QuaryMedordCount();
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 查找审核日期
        /// </summary>
        /// <returns></returns>
        public DataSet QuaryOfficeAuditingDateByAuditingDate(DateTime auditingDate)
        {
            // Passes the audit date to the DAO as given.
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO ltMedordExecDao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                return ltMedordExecDao.QuaryOfficeAuditingDateByAuditingDate(auditingDate);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 查出作废医嘱的信息
        /// </summary>
        /// <param name="inhosID"></param>
        /// <param name="currentMark"></param>
        /// <param name="parentNO"></param>
        /// <param name="childNO"></param>
        /// <returns></returns>
        public DataSet FindExecInfoForInvalid(string inhosID, int currentMark, int parentNO, int childNO)
        {
            // Chooses the invalidation query from the order's type as stored, not from anything
            // the caller supplies.
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                EntityDAO.His.Doctor.LongTermMedOrdDAO lm = new EntityDAO.His.Doctor.LongTermMedOrdDAO(access);
                string medordtype = lm.GetMedordtype(inhosID, currentMark, parentNO, childNO);
                EntityDAO.His.Doctor.LTMedOrdExecDAO dao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);

                DataSet ds = new DataSet();

                // 中草药 uses the same invalidation query as 药品费. Any other type returns an empty
                // DataSet with no tables.
                switch (medordtype)
                {
                    case "手术医嘱":
                        ds = dao.FindExecInfoForInvalid_手术医嘱(inhosID, currentMark, parentNO, childNO);
                        break;
                    case "医嘱术语":
                        ds = dao.FindExecInfoForInvalid_医嘱术语(inhosID, currentMark, parentNO, childNO);
                        break;
                    case "医材费":
                        ds = dao.FindExecInfoForInvalid_医材费(inhosID, currentMark, parentNO, childNO);
                        break;
                    case "护理项目":
                        ds = dao.FindExecInfoForInvalid_护理项目(inhosID, currentMark, parentNO, childNO);
                        break;
                    case "检查化验":
                        ds = dao.FindExecInfoForInvalid_检查化验(inhosID, currentMark, parentNO, childNO);
                        break;
                    case "自备药品":
                        ds = dao.FindExecInfoForInvalid_自备药品(inhosID, currentMark, parentNO, childNO);
                        break;
                    case "药品费":
                        ds = dao.FindExecInfoForInvalid_药品费(inhosID, currentMark, parentNO, childNO);
                        break;
                    case "中草药":
                        ds = dao.FindExecInfoForInvalid_药品费(inhosID, currentMark, parentNO, childNO);
                        break;
                }
                // For a type without a case, callers must check Tables.Count before reading
                // Tables[0].
                return ds;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }

        /// <summary>
        /// 查出执行的药
        /// </summary>
        /// <param name="inhosID"></param>
        /// <param name="currentMark"></param>
        /// <param name="parentNO"></param>
        /// <param name="childNO"></param>
        /// <returns></returns>
        public DataSet QueryExecDetailCharge(string inhosID, int currentMark, int parentNO, int childNO)
        {
            // Passes the four order keys to the DAO's charge query for that order.
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO ltMedordExecDao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                return ltMedordExecDao.QueryExecDetailCharge(inhosID, currentMark, parentNO, childNO);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 作废医嘱取消执行
        /// </summary>
        /// <param name="inhosID"></param>
        /// <returns></returns>
        public DataSet FindExecInfoForInvalid(string inhosID)
        {
            // This overload asks the DAO for all invalidation rows of one patient.
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO dao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                return dao.FindExecInfoForInvalid(inhosID);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// Hands the rows to the DAO's take-operator update, with no transaction.
        /// </summary>
        public void UpdateTakeOperator(DataSet entityData)
        {
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO dao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                dao.UpdateTakeOperator(entityData);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// 查找长期供药信息
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="tagValue"></param>
        /// <param name="applyType"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="LongOrTmp"></param>
        /// <param name="pharmacyid"></param>
        /// <returns></returns>
        public DataSet FindLongOrTmpUnSendLeechdoms(string tag, string tagValue, string applyType, string starttime, string endtime, string LongOrTmp, string pharmacyid)
        {
            // All filters are passed through to the DAO as text.
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO dao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                return dao.FindLongOrTmpUnSendLeechdoms(tag, tagValue, applyType, starttime, endtime, LongOrTmp, pharmacyid);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }
        /// <summary>
        /// Runs with no transaction. The time is set in memory before the single DAO call.
        /// </summary>
        public void UpdateTrueOperator(DataSet entityData)
        {
            Sylatro.Data.IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                EntityDAO.His.Doctor.LTMedOrdExecDAO dao = new EntityDAO.His.Doctor.LTMedOrdExecDAO(access);
                // Every row is stamped whatever its state, without BeginEdit; each assignment
                // still marks the row Modified.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Every row gets the current time as its true operate time before the DAO
                    // update.
                    dr["TRUEOPERATEDATE"] = DateTime.Now;
                }
                dao.UpdateTrueOperator(entityData);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                access.Close();
            }
        }


    }
}
