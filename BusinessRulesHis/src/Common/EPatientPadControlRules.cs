/*
 * Business-layer handling of patient record-control items, each tied to a hospital stay, a control
 * type and a deadline. Most public methods open their own connection from DataAccessFactory, build
 * DAOs on it and close it in a finally block; the overloads that take an IDataAccess use the
 * caller's connection and leave it open. Only insertEntity, updateEntity and deleteEntity begin a
 * SingleTransaction here. FindAllByDoctor and FindAllByInHoffice load items, refresh their
 * remaining or overdue time text, start pending after-discharge items once discharge is recorded,
 * and write the rows back. The Init methods build one item per control type of the matching kind
 * and replace the stay's items with them.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// Holds no fields, so every call stands alone and shares nothing with other calls except the
    /// database.
    /// </summary>
    public class EPatientPadControlRules
    {
        #region 构造方法
        public EPatientPadControlRules()
        {
        }
        #endregion 构造方法

        #region 数据操作方法

        /// <summary>
        /// Writes the rows through the DAO inside one transaction. On any error the transaction is
        /// rolled back before the error is rethrown as LogonException, with the original kept as
        /// the inner exception. The connection is closed in finally, after the commit or the
        /// rollback.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tx = new SingleTransaction(dataAccess);
            tx.Begin();
            try
            {
                EntityDAO.His.Common.EPatientPadControlDAO dao = new EntityDAO.His.Common.EPatientPadControlDAO(dataAccess);
                dao.insertEntity(entityData);
                tx.Commit();
            }
            catch (Exception ex)
            {
                tx.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// Same transaction pattern as insertEntity: commit on success, rollback on error, a
        /// LogonException with the original as inner exception, and the connection closed in
        /// finally.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tx = new SingleTransaction(dataAccess);
            tx.Begin();
            try
            {
                EntityDAO.His.Common.EPatientPadControlDAO dao = new EntityDAO.His.Common.EPatientPadControlDAO(dataAccess);
                dao.updateEntity(entityData);
                tx.Commit();
            }
            catch (Exception ex)
            {
                tx.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Same transaction pattern as insertEntity, applied to the DAO delete of the rows in the
        /// DataSet.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tx = new SingleTransaction(dataAccess);
            tx.Begin();
            try
            {
                EntityDAO.His.Common.EPatientPadControlDAO dao = new EntityDAO.His.Common.EPatientPadControlDAO(dataAccess);
                dao.deleteEntity(entityData);
                tx.Commit();
            }
            catch (Exception ex)
            {
                tx.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// A read with no transaction. The DAO result is returned first and the connection is
        /// closed afterwards in finally, so the caller gets a DataSet already filled and detached
        /// from the open connection's lifetime here.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.EPatientPadControlDAO dao = new EntityDAO.His.Common.EPatientPadControlDAO(dataAccess);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// Overload for a key given as a list of values, passed to the DAO unchanged. Error
        /// wrapping and connection closing work as in the single-value version.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.EPatientPadControlDAO dao = new EntityDAO.His.Common.EPatientPadControlDAO(dataAccess);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion 数据操作方法

        #region 业务方法
        /// <summary>
        /// Read-only lookup of one stay's items, keyed by stay id, stay count mark and control-type
        /// id. Errors are wrapped in LogonException.
        /// </summary>
        public DataSet FindByPadNameID(string inHosID, int currentInHosMark, string PadNameID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.EPatientPadControlDAO dao = new EntityDAO.His.Common.EPatientPadControlDAO(dataAccess);
                return dao.FindByPadNameID(inHosID, currentInHosMark, PadNameID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// Loads every item of one controlling doctor and refreshes each row in memory before
        /// saving them all back with one updateEntity call, with no transaction begun here. Active
        /// rows (ISCONTROL 1) get a remaining or overdue text. Pending rows (ISCONTROL 0) of type
        /// 出院后 are started once the first-page record shows discharge. The same in-memory DataSet
        /// is returned.
        /// </summary>
        public DataSet FindAllByDoctor(string controlDoctorID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.EPatientPadControlDAO dao = new EntityDAO.His.Common.EPatientPadControlDAO(dataAccess);
                EntityDAO.His.Common.EPadControlTypeDAO daotype = new EntityDAO.His.Common.EPadControlTypeDAO(dataAccess);
                EntityDAO.His.Common.EPathologicalFirstPageDAO daoFirstPage= new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);

                DataSet resultDataSet = dao.FindAllByDoctor(controlDoctorID);

                // Both ISCONTROL tests run on the same row in this order, so a row switched from 0
                // to 1 further down is not timed against the current clock until the next call.
                foreach (DataRow dr in resultDataSet.Tables[0].Rows)//every row for contrl item
                {
                    if (Convert.ToInt32(dr["ISCONTROL"]) == 1)//control start has begin
                    {
                        TimeSpan tSpanNow;
                        // Time left is measured from now. Example: if ENDTIME is 1 day, 2 hours
                        // and 30 minutes ahead, the text becomes 剩余1天2小时30分.
                        tSpanNow = Convert.ToDateTime(dr["ENDTIME"]) - System.DateTime.Now;
                        if (tSpanNow >= TimeSpan.Zero)
                        {
                            dr.BeginEdit();
                            dr["SPARETIME"] = "剩余" + tSpanNow.Days.ToString() + "天" + tSpanNow.Hours.ToString() + "小时" + tSpanNow.Minutes.ToString() + "分";
                            dr.EndEdit();
                        }
                        // TimeSpan parts of a negative span are negative, so the span is made
                        // positive first. Example: a deadline 3 hours ago gives 已过0天3小时0分 and HINT
                        // 已过执行期.
                        if (tSpanNow < TimeSpan.Zero)
                        {
                            tSpanNow = tSpanNow.Duration();//返回tSpanNow的绝对值
                            dr.BeginEdit();
                            dr["SPARETIME"] = "已过" + tSpanNow.Days.ToString() + "天" + tSpanNow.Hours.ToString() + "小时" + tSpanNow.Minutes.ToString() + "分";
                            dr["HINT"] = "已过执行期";
                            dr.EndEdit();
                        }
                    }
                    if (Convert.ToInt32(dr["ISCONTROL"]) == 0)//control not been start
                    {
                        // Rows[0] is read without a count check. A control-type id with no type
                        // row throws here, and the error reaches the caller as LogonException with
                        // nothing saved.
                        DataSet controlTypeDataSet = daotype.FindAllByPadNameID(dr["PADNAMEID"].ToString());
                        if (controlTypeDataSet.Tables[0].Rows[0]["PADCONTROLTYPE"].ToString() == "出院后")//control type is 出院后:control start from outHos
                        {
                            // The first-page record is also read through Rows[0], so a stay with
                            // no first-page row throws in the same way.
                            DataSet firstPageDataSet = daoFirstPage.FindToFirstPageByInhosid(dr["INHOSID"].ToString());
                            if (Convert.ToInt32(firstPageDataSet.Tables[0].Rows[0]["ISOUTHOS"]) == 1)//check out Hos has done
                            {
                                dr.BeginEdit();
                                // The window starts at the discharge date from the first-page
                                // record, not at the time this code runs.
                                dr["STARTTIME"] = firstPageDataSet.Tables[0].Rows[0]["LEAVEHOSDATE"];
                                // The end is the start plus PADCONTROLTIME in the given unit.
                                // Example: a discharge at 10:00 with 48 小时 ends two days later at
                                // 10:00. A unit other than 小时 or 天 leaves the existing ENDTIME in
                                // place.
                                if (controlTypeDataSet.Tables[0].Rows[0]["PADCONTROLUNIT"].ToString() == "小时")
                                {
                                    dr["ENDTIME"] = Convert.ToDateTime(dr["STARTTIME"]).AddHours(Convert.ToDouble(controlTypeDataSet.Tables[0].Rows[0]["PADCONTROLTIME"]));
                                }
                                if (controlTypeDataSet.Tables[0].Rows[0]["PADCONTROLUNIT"].ToString() == "天")
                                {
                                    dr["ENDTIME"] = Convert.ToDateTime(dr["STARTTIME"]).AddDays(Convert.ToDouble(controlTypeDataSet.Tables[0].Rows[0]["PADCONTROLTIME"]));
                                }
                                // The span runs from start to end, not from now, so a newly
                                // started row shows its full window, e.g. 剩余2天0小时0分, even when the
                                // discharge was earlier.
                                TimeSpan tSpanNow = Convert.ToDateTime(dr["ENDTIME"]) - Convert.ToDateTime(dr["STARTTIME"]);
                                dr["SPARETIME"] = "剩余" + tSpanNow.Days.ToString() + "天" + tSpanNow.Hours.ToString() + "小时" + tSpanNow.Minutes.ToString() + "分";
                                // Marking the row active means later calls take the first branch
                                // and count down from the clock.
                                dr["ISCONTROL"] = 1;

                                dr.EndEdit();
                            }
                            // Not yet discharged: the row stays pending with ISCONTROL 0 and is
                            // checked again on the next call.
                            if (Convert.ToInt32(firstPageDataSet.Tables[0].Rows[0]["ISOUTHOS"]) == 0)//check not has done
                            {
                                //skip
                            }

                        }
                        // Pending 入院后 rows are left unchanged here. InitInhosCtrl creates those
                        // rows already active.
                        if(controlTypeDataSet.Tables[0].Rows[0]["PADCONTROLTYPE"].ToString() == "入院后")
                        {
                            //skip
                        }
                    }
                }
                // Saves every edited column (SPARETIME, HINT, STARTTIME, ENDTIME and ISCONTROL) on
                // this connection without a transaction, so a failure part-way is not rolled back
                // here.
                dao.updateEntity(resultDataSet);

                return resultDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// Same refresh as FindAllByDoctor, but the items are selected by office id. It returns a
        /// fresh query after the update instead of the edited in-memory set.
        /// </summary>
        public DataSet FindAllByInHoffice(string inHosfficeID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.EPatientPadControlDAO dao = new EntityDAO.His.Common.EPatientPadControlDAO(dataAccess);
                EntityDAO.His.Common.EPadControlTypeDAO daotype = new EntityDAO.His.Common.EPadControlTypeDAO(dataAccess);
                EntityDAO.His.Common.EPathologicalFirstPageDAO daoFirstPage = new EntityDAO.His.Common.EPathologicalFirstPageDAO(dataAccess);

                DataSet resultDataSet = dao.FindAllByInHoffice(inHosfficeID);
                // Per-row logic, including the Rows[0] lookups that throw when no type or
                // first-page row exists, matches FindAllByDoctor step for step.
                foreach (DataRow dr in resultDataSet.Tables[0].Rows)//every row for contrl item
                {
                    if (Convert.ToInt32(dr["ISCONTROL"]) == 1)//control start has begin
                    {
                        TimeSpan tSpanNow;
                        tSpanNow = Convert.ToDateTime(dr["ENDTIME"]) - System.DateTime.Now;
                        if (tSpanNow >= TimeSpan.Zero)
                        {
                            dr.BeginEdit();
                            dr["SPARETIME"] = "剩余" + tSpanNow.Days.ToString() + "天" + tSpanNow.Hours.ToString() + "小时" + tSpanNow.Minutes.ToString() + "分";
                            dr.EndEdit();
                        }
                        if (tSpanNow < TimeSpan.Zero)
                        {
                            tSpanNow = tSpanNow.Duration();//返回tSpanNow的绝对值
                            dr.BeginEdit();
                            dr["SPARETIME"] = "已过" + tSpanNow.Days.ToString() + "天" + tSpanNow.Hours.ToString() + "小时" + tSpanNow.Minutes.ToString() + "分";
                            dr["HINT"] = "已过执行期";
                            dr.EndEdit();
                        }
                    }
                    if (Convert.ToInt32(dr["ISCONTROL"]) == 0)//control not been start
                    {
                        DataSet controlTypeDataSet = daotype.FindAllByPadNameID(dr["PADNAMEID"].ToString());
                        if (controlTypeDataSet.Tables[0].Rows[0]["PADCONTROLTYPE"].ToString() == "出院后")//control type is 出院后:control start from outHos
                        {
                            DataSet firstPageDataSet = daoFirstPage.FindToFirstPageByInhosid(dr["INHOSID"].ToString());
                            if (Convert.ToInt32(firstPageDataSet.Tables[0].Rows[0]["ISOUTHOS"]) == 1)//check out Hos has done
                            {
                                dr.BeginEdit();
                                dr["STARTTIME"] = firstPageDataSet.Tables[0].Rows[0]["LEAVEHOSDATE"];
                                if (controlTypeDataSet.Tables[0].Rows[0]["PADCONTROLUNIT"].ToString() == "小时")
                                {
                                    dr["ENDTIME"] = Convert.ToDateTime(dr["STARTTIME"]).AddHours(Convert.ToDouble(controlTypeDataSet.Tables[0].Rows[0]["PADCONTROLTIME"]));
                                }
                                if (controlTypeDataSet.Tables[0].Rows[0]["PADCONTROLUNIT"].ToString() == "天")
                                {
                                    dr["ENDTIME"] = Convert.ToDateTime(dr["STARTTIME"]).AddDays(Convert.ToDouble(controlTypeDataSet.Tables[0].Rows[0]["PADCONTROLTIME"]));
                                }
                                TimeSpan tSpanNow = Convert.ToDateTime(dr["ENDTIME"]) - Convert.ToDateTime(dr["STARTTIME"]);
                                dr["SPARETIME"] = "剩余" + tSpanNow.Days.ToString() + "天" + tSpanNow.Hours.ToString() + "小时" + tSpanNow.Minutes.ToString() + "分";
                                dr["ISCONTROL"] = 1;

                                dr.EndEdit();
                            }
                            if (Convert.ToInt32(firstPageDataSet.Tables[0].Rows[0]["ISOUTHOS"]) == 0)//check not has done
                            {
                                //skip
                            }

                        }
                        if (controlTypeDataSet.Tables[0].Rows[0]["PADCONTROLTYPE"].ToString() == "入院后")
                        {
                            //skip
                        }
                    }
                }
                // Written back before the re-query so that the returned rows carry the new times.
                dao.updateEntity(resultDataSet);
                return dao.FindAllByInHoffice(inHosfficeID);//一定要再查一下数据，要不到前台时间不更新
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// Opens and closes its own connection around the overload that takes an IDataAccess.
        /// </summary>
        public void InitInhosCtrl(string inhosid)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                // The overload does all the work on this connection; the connection is closed on
                // every path, the early return and errors included. No transaction is begun here.
                InitInhosCtrl(dataAccess, inhosid);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// Works on the caller's connection and neither opens, closes nor begins a transaction, so
        /// the caller decides whether the delete and the insert commit together.
        /// </summary>
        public void InitInhosCtrl(IDataAccess data, string inhosid)
        {
            EntityDAO.His.Common.EPadControlTypeDAO padTypeDAO = new EntityDAO.His.Common.EPadControlTypeDAO(data);
            DataSet padControlTypeSet = padTypeDAO.FindAll();
            // With no control types at all, nothing is deleted or inserted.
            if (padControlTypeSet.Tables["E_PADCONTROLTYPE"].Rows.Count == 0)
                return;
            EntityDAO.His.Inpatient.InHosRecordDAO inphosDAO = new EntityDAO.His.Inpatient.InHosRecordDAO(data);
            // The admission record supplies the stay count, the office entry time and the doctor
            // in charge that go into every new row.
            DataSet recordSet = inphosDAO.FindInHosInfoByInHosID(inhosid);
            // Rows[0] is assumed present, so an unknown inhosid throws here, as it is, not wrapped
            // in the "插入病历监控数据失败" message.
            int inHosTimes = Convert.ToInt32(recordSet.Tables[0].Rows[0]["INHOSTIMES"]);
            DateTime enterOfficeDate = Convert.ToDateTime(recordSet.Tables[0].Rows[0]["ENTEROFFICEDATE"]);
            string chargeDoctorID = recordSet.Tables[0].Rows[0]["CHARGEDOCTORID"].ToString();
            EntityData.His.Common.EPatientPadControlData padControlDataSet = new EntityData.His.Common.EPatientPadControlData();
            DataRow dr;
            // Only types marked 入院后 produce a row. Every other type falls into the empty branch
            // and is skipped.
            foreach (DataRow contrlType in padControlTypeSet.Tables[0].Rows)
            {
                if (contrlType["PADCONTROLTYPE"].ToString() != "入院后")//now only consider in Hos
                {

                }
                else
                {
                    dr = padControlDataSet.Tables[0].NewRow();
                    dr["INHOSID"] = inhosid;
                    // The stay mark comes from INHOSTIMES in the admission record.
                    dr["CURRENTINHOSMARK"] = inHosTimes;
                    dr["PADNAMEID"] = contrlType["PADNAMEID"];
                    dr["PADNAME"] = contrlType["PADCONTROLOBJECT"];
                    dr["STARTTIME"] = enterOfficeDate;
                    // Example: an office entry at 08:00 with 24 小时 gives an ENDTIME of 08:00 the
                    // next day; 3 天 gives three days later. Any other unit leaves ENDTIME unset on
                    // the new row.
                    if (contrlType["PADCONTROLUNIT"].ToString() == "小时")
                    {
                        dr["ENDTIME"] = enterOfficeDate.AddHours(Convert.ToDouble(contrlType["PADCONTROLTIME"]));
                    }
                    else if (contrlType["PADCONTROLUNIT"].ToString() == "天")
                    {
                        dr["ENDTIME"] = Convert.ToDateTime(dr["STARTTIME"]).AddDays(Convert.ToDouble(contrlType["PADCONTROLTIME"]));
                    }
                    dr["HINT"] = "请按时执行";
                    dr["ISCOMPLETE"] = 0;
                    dr["CONTROLDOCTORID"] = chargeDoctorID;
                    // The rows are created already active, so the Find methods time them from the
                    // start and never pass them through the pending branch.
                    dr["ISCONTROL"] = 1;
                    padControlDataSet.Tables[0].Rows.Add(dr);
                }
            }

            try
            {
                EntityDAO.His.Common.EPatientPadControlDAO padControlDao = new EntityDAO.His.Common.EPatientPadControlDAO(data);
                // The delete runs before the insert with the same rows, so re-running init for a
                // stay replaces its items instead of adding duplicates, as far as the DAO matches
                // on the row keys.
                padControlDao.deleteEntity(padControlDataSet);
                padControlDao.insertEntity(padControlDataSet);
            }
            catch (Exception ex)
            {
                // Only the original message text is carried into the new exception, after the
                // 插入病历监控数据失败！ prefix; the original exception is not attached.
                throw new Exception("插入病历监控数据失败！" + ex.Message);
            }

        }

        /// <summary>
        /// Builds and saves the after-discharge items on its own connection. The connection is
        /// closed on each path: before the early return, in the catch that rethrows a failure while
        /// building, and in the finally around the save.
        /// </summary>
        public void InitOuthosCtrl(string inhosid, int currentinhosmark)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            EntityData.His.Common.EPatientPadControlData padControlDataSet = new EntityData.His.Common.EPatientPadControlData();
            try
            {
            EntityDAO.His.Common.EPadControlTypeDAO padTypeDAO = new EntityDAO.His.Common.EPadControlTypeDAO(dataAccess);
            DataSet padControlTypeSet = padTypeDAO.FindAll();
            // With no control types at all, nothing is deleted or inserted.
            if (padControlTypeSet.Tables["E_PADCONTROLTYPE"].Rows.Count == 0)
            {
                dataAccess.Close();
                return;
            }
            EntityDAO.His.Inpatient.LeaveHosRecordDAO leavehosDao = new EntityDAO.His.Inpatient.LeaveHosRecordDAO(dataAccess);
            // The record is read from the leave-hospital data by stay id and mark. Rows[0] is
            // assumed, so an unmatched pair throws and is rethrown unchanged.
            DataSet recordSet = leavehosDao.FindByInHosIDAndCurrentInHosMark(inhosid, currentinhosmark);
            int inHosTimes = Convert.ToInt32(recordSet.Tables[0].Rows[0]["INHOSTIMES"]);
            DateTime enterOfficeDate = Convert.ToDateTime(recordSet.Tables[0].Rows[0]["ENTEROFFICEDATE"]);
            string chargeDoctorID = recordSet.Tables[0].Rows[0]["CHARGEDOCTORID"].ToString();
            DataRow dr;
            // Only types marked 出院后 produce a row. Every other type falls into the empty branch
            // and is skipped.
            foreach (DataRow contrlType in padControlTypeSet.Tables[0].Rows)
            {
                if (contrlType["PADCONTROLTYPE"].ToString() != "出院后")
                {

                }
                else
                {
                    dr = padControlDataSet.Tables[0].NewRow();
                    dr["INHOSID"] = inhosid;
                    // The mark stored is INHOSTIMES from the record, not the currentinhosmark
                    // argument, though the record was looked up by that argument.
                    dr["CURRENTINHOSMARK"] = inHosTimes;
                    dr["PADNAMEID"] = contrlType["PADNAMEID"];
                    dr["PADNAME"] = contrlType["PADCONTROLOBJECT"];
                    // Start and end are taken from ENTEROFFICEDATE of the record, with the same
                    // hour and day arithmetic as InitInhosCtrl.
                    dr["STARTTIME"] = enterOfficeDate;
                    if (contrlType["PADCONTROLUNIT"].ToString() == "小时")
                    {
                        dr["ENDTIME"] = enterOfficeDate.AddHours(Convert.ToDouble(contrlType["PADCONTROLTIME"]));
                    }
                    else if (contrlType["PADCONTROLUNIT"].ToString() == "天")
                    {
                        dr["ENDTIME"] = Convert.ToDateTime(dr["STARTTIME"]).AddDays(Convert.ToDouble(contrlType["PADCONTROLTIME"]));
                    }
                    // This version writes 请按时执行, while the overload that takes an IDataAccess
                    // writes (出院)请按时执行.
                    dr["HINT"] = "请按时执行";
                    dr["ISCOMPLETE"] = 0;
                    dr["CONTROLDOCTORID"] = chargeDoctorID;
                    dr["ISCONTROL"] = 1;
                    padControlDataSet.Tables[0].Rows.Add(dr);
                }
            }
            }
            catch
            {
                // Closed here because the finally below only covers the save step.
                dataAccess.Close();
                throw;
            }

            try
            {
                EntityDAO.His.Common.EPatientPadControlDAO padControlDao = new EntityDAO.His.Common.EPatientPadControlDAO(dataAccess);
                // As in InitInhosCtrl, the delete runs before the insert with the same rows, so
                // calling this twice replaces the items instead of adding a second set.
                padControlDao.deleteEntity(padControlDataSet);
                padControlDao.insertEntity(padControlDataSet);
            }
            catch (Exception ex)
            {
                // Wraps only the message text, as in InitInhosCtrl.
                throw new Exception("插入病历监控数据失败！" + ex.Message);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// Same item building as the overload that opens its own connection, but it runs on the
        /// caller's connection, which it leaves open, and begins no transaction. An empty type
        /// table returns without writing anything.
        /// </summary>
        public void InitOuthosCtrl(IDataAccess data, string inhosid, int currentinhosmark)
        {
            EntityDAO.His.Common.EPadControlTypeDAO padTypeDAO = new EntityDAO.His.Common.EPadControlTypeDAO(data);
            DataSet padControlTypeSet = padTypeDAO.FindAll();
            if (padControlTypeSet.Tables["E_PADCONTROLTYPE"].Rows.Count == 0)
                return;
            EntityDAO.His.Inpatient.LeaveHosRecordDAO leavehosDao = new EntityDAO.His.Inpatient.LeaveHosRecordDAO(data);
            DataSet recordSet = leavehosDao.FindByInHosIDAndCurrentInHosMark(inhosid, currentinhosmark);
            int inHosTimes = Convert.ToInt32(recordSet.Tables[0].Rows[0]["INHOSTIMES"]);
            DateTime enterOfficeDate = Convert.ToDateTime(recordSet.Tables[0].Rows[0]["ENTEROFFICEDATE"]);
            string chargeDoctorID = recordSet.Tables[0].Rows[0]["CHARGEDOCTORID"].ToString();
            EntityData.His.Common.EPatientPadControlData padControlDataSet = new EntityData.His.Common.EPatientPadControlData();
            DataRow dr;
            foreach (DataRow contrlType in padControlTypeSet.Tables[0].Rows)
            {
                if (contrlType["PADCONTROLTYPE"].ToString() != "出院后")
                {

                }
                else
                {
                    dr = padControlDataSet.Tables[0].NewRow();
                    dr["INHOSID"] = inhosid;
                    dr["CURRENTINHOSMARK"] = inHosTimes;
                    dr["PADNAMEID"] = contrlType["PADNAMEID"];
                    dr["PADNAME"] = contrlType["PADCONTROLOBJECT"];
                    dr["STARTTIME"] = enterOfficeDate;
                    if (contrlType["PADCONTROLUNIT"].ToString() == "小时")
                    {
                        dr["ENDTIME"] = enterOfficeDate.AddHours(Convert.ToDouble(contrlType["PADCONTROLTIME"]));
                    }
                    else if (contrlType["PADCONTROLUNIT"].ToString() == "天")
                    {
                        dr["ENDTIME"] = Convert.ToDateTime(dr["STARTTIME"]).AddDays(Convert.ToDouble(contrlType["PADCONTROLTIME"]));
                    }
                    // The hint text sets these rows apart from the after-admission items in lists
                    // shown by the Find methods.
                    dr["HINT"] = "(出院)请按时执行";
                    dr["ISCOMPLETE"] = 0;
                    dr["CONTROLDOCTORID"] = chargeDoctorID;
                    dr["ISCONTROL"] = 1;
                    padControlDataSet.Tables[0].Rows.Add(dr);
                }
            }

            try
            {
                EntityDAO.His.Common.EPatientPadControlDAO padControlDao = new EntityDAO.His.Common.EPatientPadControlDAO(data);
                // Delete and insert are not wrapped in a transaction here, so if the insert fails
                // after the delete succeeds, the stay can be left without items unless the
                // caller's own transaction rolls back.
                padControlDao.deleteEntity(padControlDataSet);
                padControlDao.insertEntity(padControlDataSet);
            }
            catch (Exception ex)
            {
                throw new Exception("插入病历监控数据失败！" + ex.Message);
            }
        }

        /// <summary>
        /// Passes the three keys to the DAO method of the same name on its own connection, with no
        /// transaction. Errors are rethrown as LogonException and the connection is closed in
        /// finally.
        /// </summary>
        public void UpdateToWried(string inhosid, int inhostimes, string padnameid)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.EPatientPadControlDAO padControlDao = new EntityDAO.His.Common.EPatientPadControlDAO(dataAccess);
                padControlDao.UpdateToWried(inhosid, inhostimes, padnameid);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }

        }
        #endregion 业务方法
    }
}
