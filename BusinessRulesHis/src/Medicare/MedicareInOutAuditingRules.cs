/*
 * Coordinates hospital medicare admission and discharge auditing records by opening a data
 * connection per call and handing the work to MedicareInOutAuditingDAO and related DAOs. Each
 * public method follows one pattern: it creates an IDataAccess from DataAccessFactory, opens it,
 * builds DAOs on it, and closes it in a finally block. Writes that must stay together run inside a
 * SingleTransaction on that same connection, so that all DAO writes are committed together or
 * rolled back together. Any exception is rethrown as LogonException, which keeps the original
 * message and inner exception. The private basicMoney helper fills BASICMONEY before the combined
 * saves, and CountrysideMedicalReport merges a discharge query with per-patient balance details
 * into a report table.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityDAO.His.Medicare;
using System.Collections;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Inpatient;
using EntityDAO.His.Common;
using EntityData.His.Medicare;

namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// Declares no fields, so an instance carries no state between calls; every method gets its own
    /// connection and releases it before returning.
    /// </summary>
    public class MedicareInOutAuditingRules
    {
        public MedicareInOutAuditingRules()
        { }
        #region 基本方法

        /// <summary>
        /// 插入实体数据

        /// </summary>

        public void insertEntity(DataSet entityData)
        {
            // Opens the connection before the transaction starts, because SingleTransaction is
            // bound to this already-open IDataAccess.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            // The DAO below is built on the same dataAccess, which places its writes inside this
            // transaction; a DAO built on another connection would escape the rollback.
            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {
                MedicareInOutAuditingDAO impMedicareInOutAuditing = new MedicareInOutAuditingDAO(dataAccess);

                impMedicareInOutAuditing.insertEntity(entityData);

                transaction.Commit();
            }
            catch (Exception e)
            {
                // Rollback comes before the rethrow, so nothing from a failed insert is left
                // pending when the caller sees the error.
                transaction.Rollback();

                // Every failure, including data and conversion errors, surfaces as LogonException;
                // callers must inspect InnerException to see the original type.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Runs on success and on failure, so the connection is closed whether Commit or
                // Rollback ran.
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 更新实体数据

        /// </summary>

        public void updateEntity(DataSet entityData)
        {
            // Same connection, transaction and wrapping pattern as insertEntity, forwarding the
            // DataSet to the DAO's update instead.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {
                MedicareInOutAuditingDAO impMedicareInOutAuditing = new MedicareInOutAuditingDAO(dataAccess);

                impMedicareInOutAuditing.updateEntity(entityData);

                transaction.Commit();
            }
            catch (Exception e)
            {
                transaction.Rollback();

                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 删除实体数据

        /// </summary>

        public void deleteEntity(DataSet entityData)
        {
            // Same transactional pattern, forwarding the DataSet to the DAO's delete.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {
                MedicareInOutAuditingDAO impOutAuditing = new MedicareInOutAuditingDAO(dataAccess);

                impOutAuditing.deleteEntity(entityData);

                transaction.Commit();
            }
            catch (Exception e)
            {
                transaction.Rollback();

                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 通过主键查询数
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            // Read path: no transaction is started, only a connection that is opened and then
            // closed.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {
                MedicareInOutAuditingDAO impMedicareInOutAuditing = new MedicareInOutAuditingDAO(dataAccess);

                // The return value is evaluated before finally closes the connection, so callers
                // receive a disconnected DataSet that is already filled.
                return impMedicareInOutAuditing.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 通过主键查询数据

        /// </summary>

        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // Overload that passes a list of key values to the DAO instead of a single key object.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {
                MedicareInOutAuditingDAO dao = new MedicareInOutAuditingDAO(dataAccess);

                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 通过主键查询数据

        /// </summary>

        public DataSet FindByPrimaryKey(ArrayList KeyValue, int mark)
        {
            // Adds the integer mark to the key list and passes both to the DAO unchanged.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {
                MedicareInOutAuditingDAO dao = new MedicareInOutAuditingDAO(dataAccess);

                return dao.FindByPrimaryKey(KeyValue, mark);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 通过主键查询数据

        /// </summary>

        public DataSet FindByPrimaryKey(String inHosID, int mark)
        {
            // Looks up by hospital stay id plus mark; the DAO decides how these map to columns.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {
                MedicareInOutAuditingDAO dao = new MedicareInOutAuditingDAO(dataAccess);

                return dao.FindByPrimaryKey(inHosID, mark);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        /// <summary>
        /// 计算基础费用

        /// </summary>

        /// <param name="inAuditingData"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private decimal basicMoney(DataSet inAuditingData, IDataAccess data)
        {
            // Stays 0 only if neither branch assigns it; each branch replaces it with the DAO's
            // lookup result.
            decimal money = 0;
            // Reads only the first row of the first table; an empty table throws here, and callers
            // rethrow that as LogonException.
            DataRow row = inAuditingData.Tables[0].Rows[0];
            // A substring match, not equality: any INHOSTYPE containing "入院" takes the
            // admission-count branch, and every other value is looked up as a type name.
            if (row["INHOSTYPE"].ToString().IndexOf("入院") > -1)
            {
                int numbers = 0;
                // Caps the admission count at 3, e.g. MEDICAREINHOSNUMBER 5 gives 3 and 2 gives 2;
                // zero or negative values pass through unchanged, and a DBNull value makes
                // Convert.ToInt32 throw.
                if (Convert.ToInt32(row["MEDICAREINHOSNUMBER"]) < 3)
                {
                    numbers = Convert.ToInt32(row["MEDICAREINHOSNUMBER"]);
                }
                else
                {
                    numbers = 3;
                }
                enterHosModeDAO dao = new enterHosModeDAO(data);
                // The amount is keyed by REBATEID, PERSONTYPEID and the capped count, so every
                // admission from the third onward shares one rate.
                money = dao.FindByBasicMoney(row["REBATEID"].ToString(), row["PERSONTYPEID"].ToString(), numbers);
            }
            else
            {
                changeHosmodeDAO dao = new changeHosmodeDAO(data);
                // Here the full INHOSTYPE text and REBATEID form the key, and PERSONTYPEID and the
                // admission count play no part.
                money = dao.FindBasicMoney(row["INHOSTYPE"].ToString(), row["REBATEID"].ToString());
            }

            return money;
        }

        /// <summary>
        /// 更新实体数据

        /// </summary>
        public void insertEntity(DataSet inAuditingData, DataSet patientData, DataSet inHosData)
        {
            // Opens one connection for three DAOs, so the audit, patient and hospital-stay writes
            // share a single transaction.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {
                // Performs no inserts: all three DAO calls below are updates, matching the summary
                // above rather than the method name.
                MedicareInOutAuditingDAO dao = new MedicareInOutAuditingDAO(dataAccess);
                //病人信息DAO

                PatientInfoDAO patientinfoDAO = new PatientInfoDAO(dataAccess);
                // 住院登记DAO

                InHosRecordDAO dao_inhos = new InHosRecordDAO(dataAccess);
                //基础费用

                inAuditingData.Tables[0].Rows[0]["BASICMONEY"] = basicMoney(inAuditingData, dataAccess);

                // BASICMONEY was written into the caller's own DataSet just before this call, so
                // the caller sees the computed amount afterward even if the transaction rolls
                // back.
                dao.updateEntity(inAuditingData);

                // Writes the patient after the audit record; an error in any of the three writes
                // undoes the others through the rollback below.
                patientinfoDAO.updateEntity(patientData);

                // Uses InHosRecordDAO.updateEntity, while the updateEntity overload below calls
                // updateMedic on the same DAO.
                dao_inhos.updateEntity(inHosData);

                // Commits only after all three updates and the basic-money lookup have succeeded.
                transaction.Commit();
            }
            catch (Exception e)
            {
                transaction.Rollback();

                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 更新实体数据

        /// </summary>
        public void updateEntity(DataSet inAuditingData, DataSet patientData, DataSet inHosData)
        {
            // Same three-DAO transaction as the combined insertEntity, with the write order and
            // the hospital-stay call changed.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {
                MedicareInOutAuditingDAO dao = new MedicareInOutAuditingDAO(dataAccess);
                //病人信息DAO

                PatientInfoDAO patientinfoDAO = new PatientInfoDAO(dataAccess);
                // 住院登记DAO

                InHosRecordDAO dao_inhos = new InHosRecordDAO(dataAccess);
                //基础费用

                inAuditingData.Tables[0].Rows[0]["BASICMONEY"] = basicMoney(inAuditingData, dataAccess);

                // The patient is written first here, then the audit record, the reverse of the
                // combined insertEntity.
                patientinfoDAO.updateEntity(patientData);

                dao.updateEntity(inAuditingData);

                // Uses updateMedic rather than updateEntity, so a different DAO method is applied
                // to the hospital-stay data than in the combined insertEntity.
                dao_inhos.updateMedic(inHosData);

                transaction.Commit();
            }
            catch (Exception e)
            {
                transaction.Rollback();

                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询入院方式

        /// </summary>
        /// <returns></returns>
        public DataSet FindInHosMode()
        {
            // Plain read with no transaction; returns whatever admission-mode rows the DAO
            // produces.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {
                MedicareInOutAuditingDAO impMedicareInOutAuditing = new MedicareInOutAuditingDAO(dataAccess);

                return impMedicareInOutAuditing.FindInHosMode();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 更新实体数据

        /// </summary>

        public void updateEntity(DataSet entityData, DataSet ds)
        {
            // Pairs a report-detail insert with an audit-record update in one transaction, so the
            // details are never saved without the audit change.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            SingleTransaction transaction = new SingleTransaction(dataAccess);
            transaction.Begin();

            try
            {
                MedicareInOutAuditingDAO impMedicareInOutAuditing = new MedicareInOutAuditingDAO(dataAccess);

                MedicReportDetailDAO dao = new MedicReportDetailDAO(dataAccess);

                // The details are inserted before the audit update; if the update fails, the
                // rollback also removes these inserted rows.
                dao.insertEntity(ds);

                impMedicareInOutAuditing.updateEntity(entityData);

                transaction.Commit();
            }
            catch (Exception e)
            {
                transaction.Rollback();

                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        #region 农合-出院报表

        /// <summary>
        /// 出院报表

        /// </summary>
        /// <returns></returns>
        public DataSet CountrysideMedicalReport(DateTime startTime, DateTime endTime)
        {
            // Builds the discharge report on one open connection, then issues one balance lookup
            // per patient row over that same connection.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();


            dataAccess.Open();

            try
            {

                // This empty DataSet is replaced by the DAO result on the next call, so only that
                // result is iterated.
                DataSet ds = new DataSet();

                // The balance DAO shares the report's connection and is called once per discharged
                // stay inside the loop.
                MedicareBalanceDAO dao = new MedicareBalanceDAO(dataAccess);
                MedicareInOutAuditingDAO impMedicareInOutAuditing = new MedicareInOutAuditingDAO(dataAccess);
                ds = impMedicareInOutAuditing.CountrysideMedicalReport(startTime, endTime);

                DataTable dt = CreatCountrysideMedicalReportTable();

                DataRow dr;

                // One output row per query row, in the query's order; an empty query result yields
                // a table with columns and no rows.
                foreach (DataRow dRow in ds.Tables[0].Rows)
                {
                    dr = dt.NewRow();
                    dr["住院号"] = dRow["INHOSID"];
                    dr["病人姓名"] = dRow["PATIENTNAME"];
                    dr["住院科室"] = dRow["INHOSOFFICE"];
                    // LEAVEHOSDATE goes into a DateTime column, so a value the column cannot
                    // convert throws and aborts the whole report.
                    dr["出院日期"] = dRow["LEAVEHOSDATE"];
                    dr["住址"] = dRow["ADDRESS"];
                    dr["农合证号"] = dRow["MEDICARESAFETYID"];
                    dr["经办人"] = dRow["OPERATORNAME"];
                    dr["费用合计"] = dRow["TOTALCONSUMEMONEY"];
                    dr["诊断结果"] = dRow["OUTHOSDIAGNOSE"];
                    // Balances are found by INHOSID plus the numeric CURRENTINHOSMARK, so a DBNull
                    // mark throws during Convert.ToInt32.
                    MedicareBalanceData data = (MedicareBalanceData)dao.getMedicareBalance_Leave(dRow["INHOSID"].ToString(), Convert.ToInt32(dRow["CURRENTINHOSMARK"]));

                    // When no StartMoney entry exists, the three money columns below keep their
                    // default 0 and the row is still added.
                    decimal startMoney = 0;
                    DataRow[] rows = data.Tables["T_MEDICAREBALANCE_DETAIL"].Select("BALANCEENTRY = 'StartMoney'");
                    if (rows.Length > 0)
                    {
                        // Only the first StartMoney match is used if several rows carry that
                        // entry.
                        startMoney = Convert.ToDecimal(rows[0]["PUBLICVALUE"]);

                        // Walks every detail row, including the StartMoney row itself, which no
                        // case matches and which is therefore skipped.
                        foreach (DataRow row in data.Tables["T_MEDICAREBALANCE_DETAIL"].Rows)
                        {
                            switch (row["BALANCEENTRY"].ToString().Trim())
                            {
                                case "SelfTotalMoney":
                                    // Adds the start amount to the self-paid part only when total
                                    // spending exceeds it, e.g. total 5000, start 300, self 800
                                    // gives 1100, while total 200 with start 300 and self 150
                                    // gives 150.
                                    if (Convert.ToDecimal(dRow["TOTALCONSUMEMONEY"]) > startMoney)
                                    {
                                        dr["不予报销"] = Convert.ToDecimal(row["PUBLICVALUE"]) + startMoney;
                                    }
                                    else
                                        dr["不予报销"] = Convert.ToDecimal(row["PUBLICVALUE"]);
                                    break;
                                case "InMedicareMoney":
                                    // Copied as is; if several rows share an entry name, the last
                                    // one processed overwrites the earlier ones.
                                    dr["报销金额"] = row["PUBLICVALUE"];
                                    break;
                                case "MedicareTotalMoney":
                                    dr["补偿金额"] = row["PUBLICVALUE"];
                                    break;

                            }
                        }
                    }
                    dt.Rows.Add(dr);
                }

                // Wraps the built table in a new DataSet so that callers receive the same return
                // type as the other query methods.
                return new DataSet() { Tables = { dt } };
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Public, so a caller can get the same empty report layout with no rows;
        /// CountrysideMedicalReport fills it.
        /// </summary>
        public DataTable CreatCountrysideMedicalReportTable()
        {
            // Twelve columns: seven strings, one DateTime and four decimals, with column order
            // independent of the order in which CountrysideMedicalReport assigns them.
            DataTable dt = new DataTable();
            DataColumn column;

            column = new DataColumn();
            column.DataType = Type.GetType("System.String");
            column.ColumnName = "住院号";
            dt.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.String");
            column.ColumnName = "病人姓名";
            dt.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.String");
            column.ColumnName = "住院科室";
            dt.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.DateTime");
            column.ColumnName = "出院日期";
            dt.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.String");
            column.ColumnName = "住址";
            dt.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.String");
            column.ColumnName = "诊断结果";
            dt.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.String");
            column.ColumnName = "农合证号";
            dt.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.String");
            column.ColumnName = "经办人";
            dt.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.Decimal");
            column.ColumnName = "费用合计";
            // A default of 0 means a new row starts with zero rather than DBNull, which is why
            // stays without balance details still show numeric amounts.
            column.DefaultValue = 0;
            dt.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.Decimal");
            // Filled only from the SelfTotalMoney entry; otherwise it remains at this default.
            column.ColumnName = "不予报销";
            column.DefaultValue = 0;
            dt.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.Decimal");
            column.ColumnName = "报销金额";
            column.DefaultValue = 0;
            dt.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.Decimal");
            column.ColumnName = "补偿金额";
            column.DefaultValue = 0;
            dt.Columns.Add(column);
            return dt;
        }

        #endregion

        #region 农合门诊结算统计

        /// <summary>
        /// 住院 各农合类型发生总金额统计
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="rebateID">农合类型</param>
        /// <param name="operatorID">经办人编码</param>
        /// <returns>统计表</returns>
        public DataSet QueryInHosChargeByRebateType(DateTime startTime, DateTime endTime, string rebateID, string operatorID, string type)
        {
            // Passes all five filters, including type, through unchanged; how an empty rebateID or
            // operatorID is treated depends on the DAO.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {
                MedicareInOutAuditingDAO impMedicareInOutAuditing = new MedicareInOutAuditingDAO(dataAccess);
                return impMedicareInOutAuditing.QueryInHosChargeByRebateType(startTime, endTime, rebateID, operatorID, type);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 门诊 各农合类型发生总金额统计
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="sickTypeID">门诊类型</param>
        /// <param name="operatorID">经办人编码</param>
        /// <returns>统计表</returns>
        public DataSet QueryClinicChargeByRebateType(DateTime startTime, DateTime endTime, string sickTypeID, string operatorID, string type)
        {
            // Clinic counterpart of the inpatient statistic above, filtering by sickTypeID instead
            // of rebateID.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {
                MedicareInOutAuditingDAO impMedicareInOutAuditing = new MedicareInOutAuditingDAO(dataAccess);
                return impMedicareInOutAuditing.QueryClinicChargeByRebateType(startTime, endTime, sickTypeID, operatorID, type);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region 农合挂号操作

        /// <summary>
        /// 以挂号ID为主键查询记录

        /// </summary>
        /// <param name="registerID"></param>
        /// <returns></returns>
        public DataSet FindByRegisterID(string registerID)
        {
            // Plain read keyed by register id, with no transaction.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {
                MedicareInOutAuditingDAO impMedicareInOutAuditing = new MedicareInOutAuditingDAO(dataAccess);

                return impMedicareInOutAuditing.FindByRegisterID(registerID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 病人初次入院处理
        /// </summary>
        /// <param name="patientInfoEntity"></param>
        /// <param name="inOutAuditingEntity"></param>
        /// <returns>返回挂号ID</returns>
        public string MedicareInhos(DataSet patientInfoEntity, DataSet inOutAuditingEntity)
        {
            // Creates the patient (if needed) and the audit record in one transaction, and returns
            // the new register id only after the commit.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            SingleTransaction transaction = new SingleTransaction(dataAccess);

            transaction.Begin();

            // Draws the next "MedicareRegisteId" serial on this connection and left-pads it with
            // '0' to 10 characters, e.g. "123" becomes "0000000123"; longer values are kept whole.
            string registerID = InHosMaxSerialNo.GetMaxSerialNo(dataAccess, "MedicareRegisteId").PadLeft(10, '0');

            // The id is written into the caller's DataSet before the try block, so the caller's
            // row holds it even when the save later fails.
            inOutAuditingEntity.Tables[0].Rows[0]["REGISTERID"] = registerID;
            try
            {
                MedicareInOutAuditingDAO medicareInOutDAO = new MedicareInOutAuditingDAO(dataAccess);
                PatientInfoDAO patientInfoDAO = new PatientInfoDAO(dataAccess);

                // A DIAGNOSEID of "-1" marks a patient without a record: a new id is issued and
                // the patient row is inserted rather than updated.
                if (patientInfoEntity.Tables[0].Rows[0]["DIAGNOSEID"].ToString() == "-1")
                {
                    // Unlike the register serial, this call is not given dataAccess, so it does
                    // not use the connection opened here.
                    string diagnoseID = InHosMaxSerialNo.GetMaxDiagnoseID();

                    patientInfoEntity.Tables[0].Rows[0]["DIAGNOSEID"] = diagnoseID;
                    // Both datasets get the same id, which links the audit record to the patient
                    // row inserted next.
                    inOutAuditingEntity.Tables[0].Rows[0]["DIAGNOSEID"] = diagnoseID;

                    patientInfoDAO.insertEntity(patientInfoEntity);
                }
                else
                {
                    // For an existing patient, the audit record inherits the patient's DIAGNOSEID
                    // and the patient row is updated in place.
                    inOutAuditingEntity.Tables[0].Rows[0]["DIAGNOSEID"] = patientInfoEntity.Tables[0].Rows[0]["DIAGNOSEID"];

                    patientInfoDAO.updateEntity(patientInfoEntity);
                }


                // The audit insert comes last, after the patient row exists or has been updated,
                // within the same transaction.
                medicareInOutDAO.insertEntity(inOutAuditingEntity);

                transaction.Commit();

                return registerID;
            }
            catch (Exception e)
            {

                transaction.Rollback();

                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 农合挂号操作插入一条记录

        /// </summary>
        /// <param name="inOutAuditingEntity"></param>
        /// <returns></returns>
        public string MedicareAuditingIned(DataSet inOutAuditingEntity)
        {
            // Registers an audit record for a patient who already has a record, using the same
            // serial scheme as MedicareInhos but writing no patient data.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            SingleTransaction transaction = new SingleTransaction(dataAccess);

            transaction.Begin();

            // Draws from the same "MedicareRegisteId" counter as MedicareInhos, so ids from both
            // paths come from one sequence.
            string registerID = InHosMaxSerialNo.GetMaxSerialNo(dataAccess, "MedicareRegisteId").PadLeft(10, '0');

            inOutAuditingEntity.Tables[0].Rows[0]["REGISTERID"] = registerID;
            try
            {
                MedicareInOutAuditingDAO medicareInOutDAO = new MedicareInOutAuditingDAO(dataAccess);

                medicareInOutDAO.insertEntity(inOutAuditingEntity);

                transaction.Commit();

                return registerID;
            }
            catch (Exception e)
            {

                transaction.Rollback();

                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 病人次次入院，修改个人信息

        /// </summary>
        /// <param name="patientInfoEntity"></param>
        /// <param name="inOutAuditingEntity"></param>
        public void MedicareModify(DataSet patientInfoEntity, DataSet inOutAuditingEntity)
        {
            // Updates the patient and the audit record together; no new ids are issued, so both
            // datasets must already carry their keys.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            SingleTransaction transaction = new SingleTransaction(dataAccess);

            transaction.Begin();

            try
            {
                MedicareInOutAuditingDAO medicareInOutDAO = new MedicareInOutAuditingDAO(dataAccess);
                PatientInfoDAO patientInfoDAO = new PatientInfoDAO(dataAccess);

                // The patient is written before the audit record; a failure in either write rolls
                // back both.
                patientInfoDAO.updateEntity(patientInfoEntity);

                medicareInOutDAO.updateEntity(inOutAuditingEntity);

                transaction.Commit();
            }
            catch (Exception e)
            {

                transaction.Rollback();

                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region  农合计算处理

        /// <summary>
        /// 住院清单查询

        /// </summary>
        /// <param name="inhosID"></param>
        /// <param name="currentMark"></param>
        /// <returns></returns>
        public DataSet getMedicareDetailReportData(string inhosID, int currentMark)
        {
            // Read-only stay-detail query keyed by stay id and current mark, forwarded to the DAO.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {
                MedicareInOutAuditingDAO impMedicareInOutAuditing = new MedicareInOutAuditingDAO(dataAccess);

                return impMedicareInOutAuditing.getMedicareDetailReportData(inhosID, currentMark);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 住院清单查询，出院用

        /// </summary>
        /// <param name="inhosID"></param>
        /// <param name="currentMark"></param>
        /// <returns></returns>
        public DataSet getMedicareDetailReportData_Leave(string inhosID, int currentMark)
        {
            // Discharge-time variant of the query above, calling the DAO's _Leave method with the
            // same arguments.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {
                MedicareInOutAuditingDAO impMedicareInOutAuditing = new MedicareInOutAuditingDAO(dataAccess);

                return impMedicareInOutAuditing.getMedicareDetailReportData_Leave(inhosID, currentMark);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region 农合出院计算

        /// <summary>
        /// 出院过程查询病人信息

        /// </summary>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="patientname"></param>
        /// <param name="operatorname"></param>
        /// <param name="inhosdiagnose"></param>
        /// <returns></returns>
        public DataSet QueryMedicareInhosPatient(string starttime, string endtime, string patientname, string operatorname, string inhosdiagnose)
        {
            // Date bounds arrive as strings and go to the DAO unparsed, so their format is for the
            // DAO to interpret.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {
                MedicareInOutAuditingDAO impMedicareInOutAuditing = new MedicareInOutAuditingDAO(dataAccess);

                return impMedicareInOutAuditing.QueryMedicareInhosPatient(starttime, endtime, patientname, operatorname, inhosdiagnose);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region 农合挂号补录

        /// <summary>

        /// 以诊疗卡号为依据删除记录

        /// </summary>
        public void DeleteByDiagnoseID(string diagnoseID)
        {
            // Runs with no SingleTransaction, so the delete is not wrapped in a transaction begun
            // here and there is no rollback step.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {
                MedicareInOutAuditingDAO medicareInOutDAO = new MedicareInOutAuditingDAO(dataAccess);

                medicareInOutDAO.DeleteByDiagnoseID(diagnoseID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 以挂号ID为依据更新记录

        /// </summary>
        public void UpdateByRegisterID(string registerID)
        {
            // Also transaction-free; the DAO alone decides which columns change for the given
            // register id.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {
                MedicareInOutAuditingDAO medicareInOutDAO = new MedicareInOutAuditingDAO(dataAccess);

                medicareInOutDAO.UpdateByRegisterID(registerID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 以病人诊疗卡号为依据查询挂号ID

        /// </summary>
        /// <param name="diagnoseCardID"></param>
        /// <returns></returns>
        public DataSet FindRegisterIDByDiagnoseCardID(string diagnoseCardID)
        {
            // Returns the register ids found for a diagnose card id as a DataSet; no conversion or
            // filtering happens here.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {
                MedicareInOutAuditingDAO impMedicareInOutAuditing = new MedicareInOutAuditingDAO(dataAccess);

                return impMedicareInOutAuditing.FindRegisterIDByDiagnoseCardID(diagnoseCardID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 以挂号ID为依据查询病人信息

        /// </summary>
        /// <param name="registerID"></param>
        /// <returns></returns>
        public DataSet FindPatientByRegisterID(string registerID)
        {
            // Plain lookup of patient details by register id.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {
                MedicareInOutAuditingDAO impMedicareInOutAuditing = new MedicareInOutAuditingDAO(dataAccess);

                return impMedicareInOutAuditing.FindPatientByRegisterID(registerID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }

        }
        #endregion

        /// <summary>
        /// 保存完病种以后，重新编辑时查出来

        /// </summary>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet QuerySingleDiseaseInfo(string officeId)
        {
            // Reads back saved single-disease data for an office id so that it can be edited
            // again.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {
                MedicareInOutAuditingDAO impMedicareInOutAuditing = new MedicareInOutAuditingDAO(dataAccess);

                return impMedicareInOutAuditing.QuerySingleDiseaseInfo(officeId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Overload that also sends the discharge diagnosis text; like the single-argument form, it
        /// runs without a transaction.
        /// </summary>
        public void UpdateByRegisterID(string registerID, string outHosDiagnose)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {
                MedicareInOutAuditingDAO medicareInOutDAO = new MedicareInOutAuditingDAO(dataAccess);

                medicareInOutDAO.UpdateByRegisterID(registerID, outHosDiagnose);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Discharge information for one stay, identified by stay id and admission count.
        /// </summary>
        public DataSet FindLeaveHosInfo(string inHosID, int inHosTimes)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {
                MedicareInOutAuditingDAO medicareInOutDAO = new MedicareInOutAuditingDAO(dataAccess);

                return medicareInOutDAO.FindLeaveHosInfo(inHosID, inHosTimes);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// Medicare details for a stay id and admission number, forwarded to the DAO unchanged.
        /// </summary>
        public DataSet FindMedicareinfoByIhosID(string inhosID, int INHOSNUMBER)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();

            dataAccess.Open();

            try
            {
                MedicareInOutAuditingDAO medicareInOutDAO = new MedicareInOutAuditingDAO(dataAccess);

                return medicareInOutDAO.FindMedicareinfoByIhosID(inhosID, INHOSNUMBER);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Self-paid charge details for a stay, using the same open, query, wrap and close pattern.
        /// </summary>
        public DataSet GetSelfChargeDetail(string inHosid, int inHosnumber)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MedicareInOutAuditingDAO dao = new MedicareInOutAuditingDAO(dataAccess);

                return dao.GetSelfChargeDetail(inHosid, inHosnumber);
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
        /// Detail query keyed by stay id and admission number, passed through to the DAO.
        /// </summary>
        public DataSet GetYBJZFDetail(string inHosid, int inHosnumber)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MedicareInOutAuditingDAO dao = new MedicareInOutAuditingDAO(dataAccess);

                return dao.GetYBJZFDetail(inHosid, inHosnumber);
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
        /// Last of the detail queries; as with the others, a failure is rethrown as LogonException
        /// and the connection closes in finally.
        /// </summary>
        public DataSet GetJLYPDetail(string inHosid, int inHosnumber)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MedicareInOutAuditingDAO dao = new MedicareInOutAuditingDAO(dataAccess);

                return dao.GetJLYPDetail(inHosid, inHosnumber);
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
    }
}
