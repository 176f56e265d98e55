/*
 * Manages the patient record-deadline control rows of the E_NEWPATIENTPADCONTROL table. It offers
 * plain create, read, update, delete and save calls, generates pending deadline rows from patient
 * time events, lists them with remaining time and warnings, and builds per-patient and per-doctor
 * compliance tables. Writes go through Common, which opens a connection, runs a DAO call inside
 * one transaction and closes the connection; reads open and close their own connection without a
 * transaction. GetPadControlRecord calls PadControlAction once per time category to insert missing
 * control rows, each in its own transaction, and then reads the pending rows back. The report
 * methods build an empty grid with BulidDs or BulidDoctorDs, fill in counts with FillData or
 * FillDoctorData, and then total them. Every failure is rethrown as LogonException, carrying the
 * original message and the inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using SystemFramework.NewCommon;
using Sylatro.Framework.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.ErpPad
{
    /// <summary>
    /// Business-rule facade over ENewpatientpadcontrolDAO. Each public overload without a
    /// connection index forwards null, which GetDataAccessByConnectionStringIndex from the base
    /// class treats as the default connection.
    /// </summary>
    public class ENewpatientpadcontrolRules : BusinessRulesBase, IBusinessRules.His.ErpPad.IENewpatientpadcontrolRules
    {
        /// <summary>
        /// Log service created for the "HisServer" source. The constructor sets it and
        /// GetPadControlRecord recreates it.
        /// </summary>
        private Sylatro.LoggingService.LogService logService;
        public ENewpatientpadcontrolRules()
        {
            logService = Sylatro.LoggingService.LogService.Createinstance("HisServer");
        }
        /// <summary>
        /// Shared wrapper for every write overload. It opens the connection, begins a transaction,
        /// builds a DAO bound to that connection and passes both to func. It commits and returns
        /// func's result only if func finishes without throwing. Any exception rolls the whole
        /// batch back, so a list insert that fails on its third item leaves none of the items
        /// stored.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO, int> func)
        {
            // A null index selects the default connection; a number selects another configured
            // connection string.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            // The transaction must begin after Open, because it is tied to the already open
            // connection.
            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();

            try
            {
                EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO dao = new EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO(data);
                // The DAO must be built on the same data object that the transaction wraps, or its
                // statements would not be part of the commit or rollback.
                int returnValue = func(data, dao);
                transaction.Commit();
                return returnValue;
            }
            catch (Exception ex)
            {
                // Rollback runs before rethrowing so no partial writes stay; the caller sees a
                // LogonException whose InnerException is the real error.
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on success and failure alike, so the connection is closed even after a
                // rollback.
                data.Close();
            }
        }
        /// <summary>
        /// Inserts one row on the default connection; see the two-argument overload for key
        /// generation.
        /// </summary>
        public int Insert(EntityData.His.ErpPad.ENewpatientpadcontrolData entity)
        {
            return this.Insert(entity, null);
        }
        /// <summary>
        /// Assigns a new key before inserting and marks the entity unchanged afterwards. Returns
        /// the DAO's insert result, typically the affected row count.
        /// </summary>
        public int Insert(EntityData.His.ErpPad.ENewpatientpadcontrolData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
                                                               {
                                                                   // The key is the next serial number for the table,
                                                                   // left-padded with zeros to ten characters; for
                                                                   // example "123" becomes "0000000123". This must
                                                                   // happen before dao.Insert, because the DAO writes
                                                                   // whatever Padcontrolrecordid holds.
                                                                   entity.Padcontrolrecordid = new EntityDAO.His.Common.MaxSerialNo().GetMaxSerialNo("E_NEWPATIENTPADCONTROL").PadLeft(10, '0');
                                                                   int returnValue = dao.Insert(entity);
                                                                   // Clears the entity's change tracking only after the
                                                                   // insert succeeded, so a failed insert leaves the
                                                                   // entity still marked as changed.
                                                                   entity.AcceptChange();
                                                                   return returnValue;
                                                               }
                       );
        }

        public void Insert(EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> list)
        {
            this.Insert(list, null);
        }

        /// <summary>
        /// Inserts every entity of the list in one transaction, giving each a fresh ten-digit key
        /// from EMaxValueDAO.GetMaxNo.
        /// </summary>
        public void Insert(EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
                                                        {
                                                            foreach (EntityData.His.ErpPad.ENewpatientpadcontrolData entity in list)
                                                            {
                                                                // The key is fetched once per entity inside the
                                                                // loop, so each row gets its own number before its
                                                                // insert.
                                                                entity.Padcontrolrecordid = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("E_NEWPATIENTPADCONTROL").PadLeft(10, '0');
                                                                dao.Insert(entity);
                                                            }
                                                            // Resets change tracking for the whole list in one
                                                            // call, after all inserts went through.
                                                            list.AcceptChange();
                                                            // The constant 1 only satisfies Common's int
                                                            // signature; the void caller drops it.
                                                            return 1;
                                                        }
                        );
        }

        public int Update(EntityData.His.ErpPad.ENewpatientpadcontrolData entity)
        {
            return this.Update(entity, null);
        }

        /// <summary>
        /// Writes the entity's current values through dao.Update and returns its result, then marks
        /// the entity unchanged.
        /// </summary>
        public int Update(EntityData.His.ErpPad.ENewpatientpadcontrolData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
                                                               {
                                                                   int returnValue = dao.Update(entity);
                                                                   entity.AcceptChange();
                                                                   return returnValue;
                                                               }
                        );
        }

        public void Update(EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> list)
        {
            this.Update(list, null);
        }

        /// <summary>
        /// Updates every entity of the list inside one transaction, whatever each entity's edit
        /// state is, then resets the list's change tracking.
        /// </summary>
        public void Update(EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
                                                        {
                                                            foreach (EntityData.His.ErpPad.ENewpatientpadcontrolData entity in list)
                                                            {
                                                                dao.Update(entity);
                                                            }
                                                            list.AcceptChange();
                                                            return 1;
                                                        }
                         );
        }

        public int Delete(string padcontrolrecordid)
        {
            return this.Delete(padcontrolrecordid, null);
        }

        /// <summary>
        /// Deletes the row with the given key inside its own transaction and returns the DAO's
        /// delete result.
        /// </summary>
        public int Delete(string padcontrolrecordid, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) => dao.Delete(padcontrolrecordid)
                        );
        }

        /// <summary>
        /// Uses only the entity's Padcontrolrecordid, on the default connection.
        /// </summary>
        public int Delete(EntityData.His.ErpPad.ENewpatientpadcontrolData entity)
        {
            return this.Delete(entity.Padcontrolrecordid);
        }

        /// <summary>
        /// Same as the key-based delete, but on the connection chosen by
        /// otherConnectionStringIndex.
        /// </summary>
        public int Delete(EntityData.His.ErpPad.ENewpatientpadcontrolData entity, int? otherConnectionStringIndex)
        {
            int returnValue = this.Delete(entity.Padcontrolrecordid, otherConnectionStringIndex);
            return returnValue;
        }

        public void Delete(EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> list)
        {
            this.Delete(list, null);
        }

        /// <summary>
        /// Deletes each entity by key inside one transaction; the whole batch is undone if any
        /// delete throws.
        /// </summary>
        public void Delete(EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
                                                        {
                                                            foreach (EntityData.His.ErpPad.ENewpatientpadcontrolData entity in list)
                                                            {
                                                                dao.Delete(entity.Padcontrolrecordid);
                                                            }
                                                            return 1;
                                                        }

                        );
        }

        public void Save(EntityData.His.ErpPad.ENewpatientpadcontrolData entity)
        {
            this.Save(entity, null);
        }

        /// <summary>
        /// Chooses the operation from the entity's EditState: Modified updates, Added inserts with
        /// a fresh ten-digit key, Deleted deletes by key.
        /// </summary>
        public void Save(EntityData.His.ErpPad.ENewpatientpadcontrolData entity, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
                                                        {

                                                            switch (entity.EditState)
                                                            {
                                                                case EntityState.Modified:
                                                                    dao.Update(entity);
                                                                    break;
                                                                case EntityState.Added:
                                                                    entity.Padcontrolrecordid = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("E_NEWPATIENTPADCONTROL").PadLeft(10, '0');
                                                                    dao.Insert(entity);
                                                                    break;
                                                                case EntityState.Deleted:
                                                                    dao.Delete(entity.Padcontrolrecordid);
                                                                    break;
                                                                // Any other state writes nothing and returns before
                                                                // AcceptChange, so the entity's tracking state stays
                                                                // as it was.
                                                                default:
                                                                    return 1;
                                                            }
                                                            // Reached only after one of the three writes
                                                            // succeeded.
                                                            entity.AcceptChange();
                                                            return 1;
                                                        }

                        );
        }

        public void Save(EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> list)
        {
            this.Save(list, null);
        }

        /// <summary>
        /// Applies each entity's EditState as in the single-entity Save, then deletes every entity
        /// held in list.DeleteList. All of it runs in one transaction, and change tracking is reset
        /// only at the end.
        /// </summary>
        public void Save(EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
                                                        {
                                                            foreach (EntityData.His.ErpPad.ENewpatientpadcontrolData entity in list)
                                                            {
                                                                switch (entity.EditState)
                                                                {
                                                                    case EntityState.Modified:
                                                                        dao.Update(entity);
                                                                        break;
                                                                    case EntityState.Added:
                                                                        // New keys come from EMaxValueDAO.GetMaxNo and are
                                                                        // padded to ten characters, as in the list Insert.
                                                                        entity.Padcontrolrecordid = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("E_NEWPATIENTPADCONTROL").PadLeft(10, '0');
                                                                        dao.Insert(entity);
                                                                        break;
                                                                    case EntityState.Deleted:
                                                                        dao.Delete(entity.Padcontrolrecordid);
                                                                        break;
                                                                }
                                                                continue;
                                                            }
                                                            // DeleteList holds entities removed from the list;
                                                            // it may be null when nothing was removed, hence the
                                                            // check.
                                                            if (list.DeleteList != null)
                                                            {
                                                                foreach (EntityData.His.ErpPad.ENewpatientpadcontrolData entity in list.DeleteList)
                                                                {
                                                                    dao.Delete(entity.Padcontrolrecordid);
                                                                }
                                                            }

                                                            // Called only after both the state pass and the
                                                            // DeleteList pass succeeded.
                                                            list.AcceptChange();
                                                            return 1;
                                                        }
                );
        }

        /// <summary>
        /// Reads all rows on the default connection with no ordering or extra SQL text.
        /// </summary>
        public EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> GetAll()
        {
            return this.GetAll(null, null, null);
        }

        public EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> GetAll(int? otherConnectionStringIndex)
        {
            return this.GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// The boolean decides what context means: true passes it as the orderBy argument, false
        /// passes it as the sqlText argument. For example, GetAll(true, "STARTTIME") orders by
        /// STARTTIME.
        /// </summary>
        public EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.GetAll(context, null, null);
            }
            else
            {
                return this.GetAll(null, context, null);
            }
        }
        /// <summary>
        /// Same routing of context as the two-argument form, on the chosen connection.
        /// </summary>
        public EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return this.GetAll(context, null, otherConnectionStringIndex);
            }
            else
            {
                return this.GetAll(null, context, otherConnectionStringIndex);
            }
        }
        public EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> GetAll(string orderBy, string sqlText)
        {
            return this.GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Read path with no transaction: open, query through the DAO, close in finally. Errors are
        /// wrapped in LogonException.
        /// </summary>
        public EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO dao = new EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO(data);
                return dao.GetAll(orderBy, sqlText);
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

        public EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> Get(string whereClause)
        {
            return this.Get(whereClause, null, null, null);
        }

        public EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return this.Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// As in GetAll, isOrderBy routes context either to orderBy (true) or to sqlText (false),
        /// while whereClause is always passed on.
        /// </summary>
        public EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null, null);
            }
            else
            {
                return this.Get(whereClause, null, context, null);
            }
        }
        public EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null, otherConnectionStringIndex);
            }
            else
            {
                return this.Get(whereClause, null, context, otherConnectionStringIndex);
            }
        }
        public EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> Get(string whereClause, string orderBy, string sqlText)
        {
            return this.Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// Passes whereClause, orderBy and sqlText unchanged to the DAO, which builds the query; no
        /// transaction is begun for this read.
        /// </summary>
        public EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO dao = new EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO(data);
                return dao.Get(whereClause, orderBy, sqlText);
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

        public EntityData.His.ErpPad.ENewpatientpadcontrolData GetByPrimaryKey(string padcontrolrecordid)
        {
            return this.GetByPrimaryKey(padcontrolrecordid, null, null);
        }

        public EntityData.His.ErpPad.ENewpatientpadcontrolData GetByPrimaryKey(string padcontrolrecordid, int? otherConnectionStringIndex)
        {
            return this.GetByPrimaryKey(padcontrolrecordid, null, otherConnectionStringIndex);
        }

        public EntityData.His.ErpPad.ENewpatientpadcontrolData GetByPrimaryKey(string padcontrolrecordid, string sqlText)
        {
            return this.GetByPrimaryKey(padcontrolrecordid, sqlText, null);
        }

        /// <summary>
        /// Looks up one row by key with optional SQL text; the connection is closed whether or not
        /// the lookup succeeds.
        /// </summary>
        public EntityData.His.ErpPad.ENewpatientpadcontrolData GetByPrimaryKey(string padcontrolrecordid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO dao = new EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO(data);
                return dao.GetByPrimaryKey(padcontrolrecordid, sqlText);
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
        /// 记评控制记录. 在客户端查询了一次病人信息表，查询出的病人信息表传到function服务端.传入的病人信息表必须包含字段[INHOSID],[INHOSTIMES],[CURRENTINHOSMARK]
        /// </summary>
        /// <param name="PatientInfo">病人信息</param>
        public EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> GetPadControlRecord(DataSet PatientInfo, DataSet OutHosPatientInfo, string chargeDoctorID, string officeID, bool isAllOffice)
        {
            // Flow: load all record types and a snapshot of existing control rows; for each of the
            // seven time categories, call PadControlAction to insert missing control rows; then
            // read back the pending rows for the doctor or office and annotate each with due time,
            // remaining time, hint and color state.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                logService = Sylatro.LoggingService.LogService.Createinstance("HisServer");
                // DAO for record types; it supplies the rule list grouped by the time category
                // that starts each deadline.
                EntityDAO.His.ErpPad.ENewpadcontroltypeDAO paddrecordtype = new EntityDAO.His.ErpPad.ENewpadcontroltypeDAO(data);
                EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO dao = new EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO(data);
                EntityDAO.His.Inpatient.InHosRecordDAO inHosRecordDAO = new EntityDAO.His.Inpatient.InHosRecordDAO(data);
                EntityDAO.His.Inpatient.LeaveHosRecordDAO lheaveHosRecordDAO = new EntityDAO.His.Inpatient.LeaveHosRecordDAO(data);
                EntityDAO.His.Doctor.TempMedOrdDAO tempMedOrdDAO = new EntityDAO.His.Doctor.TempMedOrdDAO(data);
                DataSet dsInHosInfo = new DataSet();
                // The seven time categories, in the order they are processed. Each string must
                // match both a type's Padcontroldate value and a case label of the switch below.
                string[] arryPadcontrolype = new string[]{"入院时间","入科时间","转科时间","出院时间","出院办理时间","医嘱确认时间","首次病程记录完成时间"};             
                //首先获取所有的记评类型
                EntityList<EntityData.His.ErpPad.ENewpadcontroltypeData> EListPadType = paddrecordtype.GetPadControlTypeByPadControlDate();
                // Snapshot of rows already under control, taken once before the loop.
                // PadControlAction checks it to avoid creating a second control row for the same
                // patient, visit and record type. It is not refreshed after inserts made during
                // this call.
                DataSet dscontrolRecord = dao.GetIsControled();
                for (int i = 0; i < arryPadcontrolype.Length; i++)
                {
                    string padControlDate = arryPadcontrolype[i];
                    // Collects the types whose Padcontroldate equals the current category; these
                    // are the rules applied to that category's source rows.
                    EntityList<EntityData.His.ErpPad.ENewpadcontroltypeData> ElistRea = new EntityList<EntityData.His.ErpPad.ENewpadcontroltypeData>();//存储记评规则的类
                    var ClistPadTypeByDate = EListPadType.Where(item => item.Padcontroldate == padControlDate);
                    foreach (EntityData.His.ErpPad.ENewpadcontroltypeData EPADTYPE in ClistPadTypeByDate)
                    {
                        ElistRea.Add(EPADTYPE);
                    }
                    // Each category names the data set and the column that hold its start time.
                    // Patient-based categories run only when the caller supplied the matching
                    // DataSet; transfer and order categories query their own data.
                    switch (padControlDate)
                    {
                        case "入院时间":
                            if (PatientInfo != null)
                                PadControlAction(PatientInfo, ElistRea, "ENTERHOSDATE", dscontrolRecord);
                            break;
                        case "入科时间":
                            if (PatientInfo != null)
                                PadControlAction(PatientInfo, ElistRea, "ENTEROFFICEDATE", dscontrolRecord);
                            break;
                        case "转科时间":
                            EntityDAO.His.Inpatient.ChangeBedDAO changebed = new EntityDAO.His.Inpatient.ChangeBedDAO(data);
                            // Transfer rows are loaded for the same doctor, office and scope as
                            // the final listing, and DEALTIME is used as their start time.
                            DataSet TransferOfficeds = changebed.GetTransferOffice(chargeDoctorID, officeID, isAllOffice);
                            if (TransferOfficeds != null)
                            {
                                PadControlAction(TransferOfficeds, ElistRea, "DEALTIME", dscontrolRecord);
                            }
                            break;
                        case "出院时间":
                            if (OutHosPatientInfo != null)
                                PadControlAction(OutHosPatientInfo, ElistRea, "LEAVEHOSDATE", dscontrolRecord);
                            break;
                        case "出院办理时间":
                            if (OutHosPatientInfo != null)
                                PadControlAction(OutHosPatientInfo, ElistRea, "LEAVEHOSTRANSACTDATE", dscontrolRecord);
                            break;
                        case "医嘱确认时间":
                            // For the order-confirmation category, each in-hospital row is matched
                            // against the keywords of every type, and only matching types are
                            // applied to that row.
                            dsInHosInfo = tempMedOrdDAO.GetInHosPatientInfoByIsAllOffice(chargeDoctorID, officeID, isAllOffice);
                            // Clone copies the schema without rows, giving a one-row holder that
                            // is reused for each patient row.
                            DataSet dsInHosInfoCopy = dsInHosInfo.Clone();
                            EntityList<EntityData.His.ErpPad.ENewpadcontroltypeData> ElistMatchedCon = new EntityList<EntityData.His.ErpPad.ENewpadcontroltypeData>();
                            foreach (System.Data.DataRow drInhos in dsInHosInfo.Tables[0].Rows)
                            {
                                // The holder and the matched-type list are reset per patient row,
                                // so matches from one row never reach the next.
                                dsInHosInfoCopy.Tables[0].Rows.Clear();
                                ElistMatchedCon.Clear();
                                foreach (EntityData.His.ErpPad.ENewpadcontroltypeData padTemp in ElistRea)
                                {
                                    // KeyWords is a comma-separated list. For "A,,B" the split
                                    // gives "A", "" and "B", and the empty entry is skipped below.
                                    string[] arryKeyWords = padTemp.KeyWords.Split(',');
                                    foreach (string strkeyWord in arryKeyWords)
                                    {
                                        if (string.IsNullOrEmpty(strkeyWord))
                                            continue;
                                        // Plain substring test on the MEDORD text: a keyword "CT"
                                        // matches any order text that contains "CT".
                                        if (drInhos["MEDORD"].ToString().Contains(strkeyWord))
                                        {
                                            // The row is imported once even when several keywords
                                            // or types match it.
                                            if (dsInHosInfoCopy.Tables[0].Rows.Count == 0)
                                                dsInHosInfoCopy.Tables[0].ImportRow(drInhos);
                                            if (!ElistMatchedCon.Contains(padTemp))
                                                ElistMatchedCon.Add(padTemp);
                                        }
                                    }
                                }
                                // Called for every patient row; when nothing matched, the holder
                                // is empty and PadControlAction inserts nothing.
                                PadControlAction(dsInHosInfoCopy, ElistMatchedCon, "AFFIRMTIME", dscontrolRecord);
                            }
                            break;
                        case "首次病程记录完成时间":
                            if (PatientInfo != null)
                                PadControlAction(PatientInfo, ElistRea, "REGISTERDATE", dscontrolRecord);
                            break;
                    }
                }
                // Reads the pending control rows after all inserts above have been committed by
                // PadControlAction, so newly created rows are included.
                EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> ElistPadControl = dao.GetPadControlRecord(chargeDoctorID, officeID, isAllOffice);//获取所有待记评的病人
                EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> ElistResult = new EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData>();
                // With isAllOffice the scope is the whole office and the owner is officeID;
                // otherwise the scope is the patients in the doctor's charge and the owner is
                // chargeDoctorID.
                string strPatientState = isAllOffice ? "全科" : "管床";
                string strOwnerOffice = strPatientState == "管床" ? chargeDoctorID : officeID;
                // Existing written records for that scope, used below to tell whether a record was
                // already written for each control row.
                DataSet dsPadRecord = new EntityDAO.His.Common.EPatientPadRecordDAO(data).FindPatientPadRecordForPadControl(strOwnerOffice, strPatientState);
                foreach (EntityData.His.ErpPad.ENewpatientpadcontrolData entity in ElistPadControl)
                {
                    // Due time is start plus the type's allowed hours; for example a start at
                    // 08:00 with 24 hours gives 08:00 the next day.
                    entity.EndTime = entity.Starttime.AddHours(entity.PadControlTime);//应该完成时间
                    TimeSpan ts = entity.EndTime - DateTime.Now;

                    // Remaining time is shown as total hours plus minutes. A TimeSpan of 1 day 5 h
                    // 30 min gives "29小时30分钟"; an overdue span of -2 h 15 min gives "-2小时-15分钟".
                    entity.SurplusTime = ts.Days*24+ts.Hours + "小时" + ts.Minutes + "分钟";//剩余时间
                    // Matches on visit id, visit count and record type. A row with no written
                    // record gets only the overdue or fill-in-soon hint.
                    if (dsPadRecord.Tables[0].Select("INHOSID='" + entity.Inhosid + "' AND INHOSTIMES=" + entity.Inhostimes + " AND PADNAMEID='" + entity.Padnameid + "'").Length == 0)
                        entity.Hint = ts.TotalMinutes < 0 ? "已超期" : "请及时填写";
                    else
                    {
                        entity.Hint = ts.TotalMinutes < 0 ? "已超期" : "请及时填写";
                        // When a record exists and electronic signature is switched on by the "1"
                        // setting, the hint becomes unsigned if no effective signature is found
                        // for that record.
                        if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["是否启用电子签名"].DefaultValue == "1")
                        {
                            // The record number is taken from the first matching record, and its
                            // single quotes are doubled before it is placed inside the quoted
                            // filter.
                            EntityList<EntityData.His.ErpPad.EIdiographrecordData> eList = new EntityDAO.His.ErpPad.EIdiographrecordDAO(data).Get("PADRECORDNO = '" + dsPadRecord.Tables[0].Select("INHOSID='" + entity.Inhosid + "' AND INHOSTIMES=" + entity.Inhostimes + " AND PADNAMEID='" + entity.Padnameid + "'")[0]["PADRECORDNO"].ToString().Replace("'", "''") + "'  AND ISEFFECTIVE=1 ");
                            if (eList.Count <= 0)
                                entity.Hint = "未签名";
                        }
                    }

                    // Stage-summary rows are shown only within 24 hours of their due time or
                    // later. Due in 30 h gives temptime = 6 h > 0, so the row is skipped; due in
                    // 10 h gives -14 h, so it is kept.
                    TimeSpan temptime = entity.EndTime - DateTime.Now.AddHours(24);//首次病程往前推24个小时
                    if (entity.PadName == "阶段小结" && temptime.TotalHours > 0)
                        continue;
                    // Color state: overdue when the due time has passed, and about to be overdue
                    // when between 0 and 4 hours remain; exactly 0 sets neither.
                    if (ts.TotalMinutes < 0)
                        entity.ColorState = "已超期";
                    if (ts.TotalHours < 4 && ts.TotalHours > 0)
                        entity.ColorState = "即将超期";
                    ElistResult.Add(entity);
                }
                return ElistResult;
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
        /// 控制时间时间点
        /// </summary>
        private void PadControlAction(DataSet ds, EntityList<EntityData.His.ErpPad.ENewpadcontroltypeData> list, string timeColumn, DataSet dscontrolRecord)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            data.Open();
            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();
            try
            {

                EntityDAO.His.Common.EPatientPadRecordDAO record = new EntityDAO.His.Common.EPatientPadRecordDAO(data);
                EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO control = new EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO(data);
                // Every row needs INHOSID, INHOSTIMES and CURRENTINHOSMARK, plus the timeColumn
                // value unless timeColumn is REGISTERDATE.
                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    DataSet dsTemp = new DataSet();
                    // For any column but REGISTERDATE, an empty start time skips the row; a DBNull
                    // value also gives "" through ToString.
                    if (timeColumn != "REGISTERDATE")//注册时间为程控起始时间
                    {
                        if (dr[timeColumn].ToString() == "")
                            continue;
                    }
                    else
                    {
                        // For REGISTERDATE the start time comes from the patient's first course
                        // record, loaded once per row and shared by all types.
                        dsTemp = record.FindPatientPadRecordByPadControlType(dr["INHOSID"].ToString(), Convert.ToInt32(dr["INHOSTIMES"]), "首次病程记录");
                    }
                    foreach (EntityData.His.ErpPad.ENewpadcontroltypeData entity
                        in list)
                    {
                        int ncontrolrecorded = 0;//标志已经程控
                        // Counts control rows in the caller's snapshot for this visit and type;
                        // any nonzero count blocks a duplicate insert.
                        if (dscontrolRecord != null && dscontrolRecord.Tables.Count > 0)
                            ncontrolrecorded = dscontrolRecord.Tables[0].Select("INHOSID='" + dr["INHOSID"].ToString() + "'AND INHOSTIMES='" + Convert.ToInt32(dr["INHOSTIMES"]) + "'AND PADNAMEID='" + entity.Padnameid + "'").Length;
                        else
                            ncontrolrecorded = 0;
                        // Stage-summary types are skipped for patients whose stay record shows
                        // INHOSSTATE "1"; the comment in the body treats that value as discharged.
                        if (entity.PadControlType == "阶段小结")
                        {
                            EntityDAO.His.Inpatient.InHosRecordDAO InHos = new EntityDAO.His.Inpatient.InHosRecordDAO(data);
                            DataSet dsinHos = InHos.FindInfor(dr["INHOSID"].ToString());
                            if (dsinHos != null && dsinHos.Tables[0].Rows.Count > 0 && dsinHos.Tables[0].Rows[0]["INHOSSTATE"].ToString() == "1")
                            {
                                //如果病人已经出院则不判定该规则了
                                continue;
                            }
                        }

                        // The "0" setting checks for any written record; every other value checks
                        // through GetIdiographPad. In both cases the relationship field of the
                        // type is passed along.
                        if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["是否启用电子签名"].DefaultValue == "0")
                        {
                            DataSet ds1 = record.FindPatientPadRecordByPadNameID(dr["INHOSID"].ToString(), Convert.ToInt32(dr["INHOSTIMES"]), entity.Padnameid, entity.Padcontrolrelationship);
                            if (ds1.Tables[0].Rows.Count == 0 && ncontrolrecorded == 0)
                            {
                                //程控开始计时不是注册时间,而是根据特定时间，如入院时间,转科等
                                if (timeColumn == "REGISTERDATE")
                                {
                                    // This continue skips only the current type; the remaining
                                    // types for the same row are still checked.
                                    if (dsTemp == null || dsTemp.Tables[0].Rows.Count <= 0)
                                        continue;//首次病程为空,记评时间也为空
                                    EntityData.His.ErpPad.ENewpatientpadcontrolData enewpatientpadcontroe = new EntityData.His.ErpPad.ENewpatientpadcontrolData();
                                    // Keys come from the serial-number generator on the same
                                    // connection, so the number is drawn inside this method's
                                    // transaction scope; the result is padded to ten digits.
                                    enewpatientpadcontroe.Padcontrolrecordid = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "E_NEWPATIENTPADCONTROL").PadLeft(10, '0');
                                    enewpatientpadcontroe.Inhosid = dr["INHOSID"].ToString();
                                    enewpatientpadcontroe.Currentinhosmark = Convert.ToInt32(dr["CURRENTINHOSMARK"]);
                                    enewpatientpadcontroe.Inhostimes = Convert.ToInt32(dr["INHOSTIMES"]);
                                    enewpatientpadcontroe.Padnameid = entity.Padnameid;
                                    // Start time is the REGISTERDATE of the first course record
                                    // found, not a value of the source row.
                                    enewpatientpadcontroe.Starttime = Convert.ToDateTime(dsTemp.Tables[0].Rows[0][timeColumn]);
                                    // New rows always start as not complete; Update with a
                                    // completion time marks them done later.
                                    enewpatientpadcontroe.Iscomplete = 0;
                                    control.Insert(enewpatientpadcontroe);
                                }
                                else
                                {
                                    EntityData.His.ErpPad.ENewpatientpadcontrolData enewpatientpadcontroe = new EntityData.His.ErpPad.ENewpatientpadcontrolData();
                                    enewpatientpadcontroe.Padcontrolrecordid = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "E_NEWPATIENTPADCONTROL").PadLeft(10, '0');
                                    enewpatientpadcontroe.Inhosid = dr["INHOSID"].ToString();
                                    enewpatientpadcontroe.Currentinhosmark = Convert.ToInt32(dr["CURRENTINHOSMARK"]);
                                    enewpatientpadcontroe.Inhostimes = Convert.ToInt32(dr["INHOSTIMES"]);
                                    enewpatientpadcontroe.Padnameid = entity.Padnameid;
                                    // Start time is the event time from the source row, for
                                    // example the admission or transfer time.
                                    enewpatientpadcontroe.Starttime = Convert.ToDateTime(dr[timeColumn]);
                                    enewpatientpadcontroe.Iscomplete = 0;
                                    control.Insert(enewpatientpadcontroe);
                                }
                            }
                        }
                        else
                        {
                            DataSet ds1 = record.GetIdiographPad(dr["INHOSID"].ToString(), Convert.ToInt32(dr["INHOSTIMES"]), entity.Padnameid, entity.Padcontrolrelationship);
                            if (ds1.Tables[0].Rows.Count == 0 && ncontrolrecorded == 0)
                            {
                                //程控开始计时不是注册时间,而是根据特定时间，如入院时间,转科等
                                if (timeColumn == "REGISTERDATE")
                                {
                                    if (dsTemp == null || dsTemp.Tables[0].Rows.Count <= 0)
                                        continue;//首次病程为空,记评时间也为空
                                    EntityData.His.ErpPad.ENewpatientpadcontrolData enewpatientpadcontroe = new EntityData.His.ErpPad.ENewpatientpadcontrolData();
                                    enewpatientpadcontroe.Padcontrolrecordid = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "E_NEWPATIENTPADCONTROL").PadLeft(10, '0');
                                    enewpatientpadcontroe.Inhosid = dr["INHOSID"].ToString();
                                    enewpatientpadcontroe.Currentinhosmark = Convert.ToInt32(dr["CURRENTINHOSMARK"]);
                                    enewpatientpadcontroe.Inhostimes = Convert.ToInt32(dr["INHOSTIMES"]);
                                    enewpatientpadcontroe.Padnameid = entity.Padnameid;
                                    enewpatientpadcontroe.Starttime = Convert.ToDateTime(dsTemp.Tables[0].Rows[0][timeColumn]);
                                    enewpatientpadcontroe.Iscomplete = 0;
                                    control.Insert(enewpatientpadcontroe);
                                }
                                else
                                {
                                    EntityData.His.ErpPad.ENewpatientpadcontrolData enewpatientpadcontroe = new EntityData.His.ErpPad.ENewpatientpadcontrolData();
                                    enewpatientpadcontroe.Padcontrolrecordid = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "E_NEWPATIENTPADCONTROL").PadLeft(10, '0');
                                    enewpatientpadcontroe.Inhosid = dr["INHOSID"].ToString();
                                    enewpatientpadcontroe.Currentinhosmark = Convert.ToInt32(dr["CURRENTINHOSMARK"]);
                                    enewpatientpadcontroe.Inhostimes = Convert.ToInt32(dr["INHOSTIMES"]);
                                    enewpatientpadcontroe.Padnameid = entity.Padnameid;
                                    enewpatientpadcontroe.Starttime = Convert.ToDateTime(dr[timeColumn]);
                                    enewpatientpadcontroe.Iscomplete = 0;
                                    control.Insert(enewpatientpadcontroe);
                                }
                            }
                        }
                    }
                }
                // One commit for all inserts made for this category; an exception in any row rolls
                // back every insert of this call.
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Marks completion for a visit and record type, and also for every type that
        /// GetPadNameIDByRelationShipPadID links to it, so completing one record closes its related
        /// control rows too. Returns only the result of the main update; the related updates run
        /// first on the same connection and their results are not returned.
        /// </summary>
        public int Update(string inHosID, int inHosTimes, string padNameID, DateTime completeTime)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                //首先程序自检，查当前模式是否关联了两个记评类型，如果关联了那么需要将阶段小结计评完成了另一个也要完成
                EntityDAO.His.ErpPad.ENewpadcontroltypeDAO newpadcontroltypeDAO = new EntityDAO.His.ErpPad.ENewpadcontroltypeDAO(data);
                EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO dao = new EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO(data);
                //首先获取这个模式所以关联的记评模式是否关联了其他的模式
                EntityList<EntityData.His.ErpPad.ENewpadcontroltypeData> ElistNewpadcontroltype = newpadcontroltypeDAO.GetPadNameIDByRelationShipPadID(padNameID);
                foreach (EntityData.His.ErpPad.ENewpadcontroltypeData  Eentity in ElistNewpadcontroltype)
                {
                    dao.Update(inHosID, inHosTimes, Eentity.Padnameid, completeTime);
                }
                return dao.Update(inHosID, inHosTimes, padNameID, completeTime);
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
        /// Patient compliance grid: BulidDs gives one row per patient with three columns per record
        /// type, FillData counts control rows and failures into them, and this method adds per-row
        /// totals. ColDs returns the type names that have any nonzero count. A null or empty result
        /// is returned as is.
        /// </summary>
        public DataSet GetPadControl(DateTime startTime, DateTime endTime, bool isByTime, out DataTable ColDs, string officeID, string inhosstate)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO patientcontrol = new EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO(data);
                DataSet ds = patientcontrol.GetPadControl(startTime, endTime, isByTime, officeID, inhosstate);
                // BulidDs opens its own connection, and FillData receives both the empty grid and
                // the control rows loaded above.
                DataSet Rds = FillData(BulidDs(startTime, endTime, isByTime, officeID, inhosstate), ds, out ColDs);
                if (Rds == null || Rds.Tables.Count <= 0 || Rds.Tables[0].Rows.Count <= 0)
                {
                    return Rds;
                }
                // Adds the total columns only when they are missing, so existing values are never
                // replaced.
                if (!Rds.Tables[0].Columns.Contains("CONTRONUM"))
                {
                    Rds.Tables[0].Columns.Add("CONTRONUM", typeof(int));
                    Rds.Tables[0].Columns.Add("PASSNUM", typeof(int));
                }
                DataSet dsType = patientcontrol.GetEpadType();
                //获取已程控人数合计和未达标人数合计
                foreach (DataRow dr in Rds.Tables[0].Rows)
                {
                    int controlsum = 0;
                    int passsum = 0;
                    // Totals run over every record type whose name column survived FillData's
                    // removal of all-zero types. For a row with type A at 2 controlled and 1
                    // failed and type B at 1 and 0, the row gets CONTRONUM 3 and PASSNUM 1.
                    foreach (DataRow drdr in dsType.Tables[0].Rows)
                    {
                        if (Rds.Tables[0].Columns.Contains(drdr["PADNAME"].ToString()))
                        {
                            // FillData set every empty int cell to 0, so Convert.ToInt32 gets a
                            // number here.
                            controlsum += Convert.ToInt32(dr[drdr["PADNAME"].ToString() + "_CONTROLNUM"]);
                            passsum += Convert.ToInt32(dr[drdr["PADNAME"].ToString() + "_PASSNUM"]);
                        }
                    }
                    dr.BeginEdit();
                    dr["CONTRONUM"] = controlsum;
                    dr["PASSNUM"] = passsum;
                    dr.EndEdit();
                }
                return Rds;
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
        /// Loads the patients in range and adds a text column plus PASSNUM and CONTROLNUM int
        /// columns for each record type name, skipping names that already exist as columns.
        /// </summary>
        private DataSet BulidDs(DateTime startTime, DateTime endTime, bool isByTime, string officeID, string inhosstate)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO patientcontrol = new EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO(data);
                DataSet Patientds = patientcontrol.GetControlPatientInfo(startTime, endTime, isByTime, officeID, inhosstate);
                DataSet typeds = patientcontrol.GetEpadType();

                // Only Patientds is checked for null; the columns go into its first table.
                if (Patientds != null && typeds.Tables != null)
                {
                    foreach (DataRow dr in typeds.Tables[0].Rows)
                    {
                        if (Patientds.Tables[0].Columns.Contains(dr["PADNAME"].ToString()))
                            continue;
                        Patientds.Tables[0].Columns.Add(dr["PADNAME"].ToString(), typeof(string));
                        Patientds.Tables[0].Columns.Add(dr["PADNAME"].ToString() + "_PASSNUM", typeof(int));
                        Patientds.Tables[0].Columns.Add(dr["PADNAME"].ToString() + "_CONTROLNUM", typeof(int));
                    }
                }
                return Patientds;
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
        /// Fills the grid in place and returns it. For each patient row it looks at the control
        /// rows with the same INHOSID and STATE, and increments CONTROLNUM per row. It counts into
        /// PASSNUM a row that is overdue with no written record, overdue with a record but unsigned
        /// when signatures are on, or completed later than its allowed hours. It then zeroes empty
        /// int cells, drops types whose totals are both zero and lists the remaining types in
        /// ColDs. Returns null when the grid has no rows.
        /// </summary>
        private DataSet FillData(DataSet LSDS, DataSet DatasetDs, out DataTable ColDs)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            ColDs = new DataTable();
            ColDs.Columns.Add("COLNAME", typeof(string));
            try
            {
                if (LSDS.Tables == null || LSDS.Tables[0].Rows.Count <= 0)
                {
                    return null;
                }

                foreach (DataRow dr in LSDS.Tables[0].Rows)
                {
                    dr.BeginEdit();
                    DataRow[] tempdr = DatasetDs.Tables[0].Select("INHOSID='" + dr["INHOSID"].ToString() + "'AND STATE='" + dr["STATE"].ToString() + "'");
                    for (int i = 0; i < tempdr.Length; i++)
                    {
                        //现获取所有病人的已程控的类型
                        DataRow dr1 = tempdr[i];
                        // The type's text column is set to its name, which marks the type as
                        // present for this patient.
                        dr[dr1["PADNAME"].ToString()] = dr1["PADNAME"];
                        // New int columns start as DBNull, whose ToString is empty, so they are
                        // set to 0 before the increment.
                        if (dr[dr1["PADNAME"].ToString() + "_CONTROLNUM"] == null || dr[dr1["PADNAME"].ToString() + "_CONTROLNUM"].ToString().Length <= 0)
                        {
                            dr[dr1["PADNAME"].ToString() + "_CONTROLNUM"] = 0;
                        }
                        if (dr[dr1["PADNAME"].ToString() + "_PASSNUM"] == null || dr[dr1["PADNAME"].ToString() + "_PASSNUM"].ToString().Length <= 0)
                        {
                            dr[dr1["PADNAME"].ToString() + "_PASSNUM"] = 0;
                        }
                        dr[dr1["PADNAME"].ToString() + "_CONTROLNUM"] = Convert.ToInt32(dr[dr1["PADNAME"].ToString() + "_CONTROLNUM"]) + 1;
                        // Due time is STARTTIME plus PADCONTROLTIME hours, compared with the
                        // current time; a negative span means overdue.
                        DateTime EndTime = Convert.ToDateTime(dr1["STARTTIME"]).AddHours(Convert.ToDouble(dr1["PADCONTROLTIME"]));//应该完成时间
                        TimeSpan ts = EndTime - DateTime.Now;
                        DataSet dssingle = new EntityDAO.His.Common.EPatientPadRecordDAO(data).FindPatientPadRecordByPadNameID(dr1["INHOSID"].ToString(), Convert.ToInt32(dr1["INHOSTIMES"]), dr1["PADNAMEID"].ToString());
                        bool bstate = true;
                        // When signatures are off, bstate stays true, so the unsigned branch below
                        // can never apply.
                        if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["是否启用电子签名"].DefaultValue == "1")
                        {
                            DataSet ds = new EntityDAO.His.Common.EPatientPadRecordDAO(data).GetIdiographPad(dr1["INHOSID"].ToString(), Convert.ToInt32(dr1["INHOSTIMES"]), dr1["PADNAMEID"].ToString());
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                bstate = true;
                            }
                            else bstate = false;
                        }
                        // Branches are tried in order, and each control row adds at most 1 to
                        // PASSNUM. A row completed 30 h after a start with a 24 h limit fails
                        // checkIsPass and is counted in the third branch.
                        if (dssingle.Tables[0].Rows.Count == 0 && ts.TotalMinutes < 0)
                        {
                            dr[dr1["PADNAME"].ToString() + "_PASSNUM"] = Convert.ToInt32(dr[dr1["PADNAME"].ToString() + "_PASSNUM"]) + 1;
                        }
                        else if (dssingle.Tables[0].Rows.Count > 0 && ts.TotalMinutes < 0 && !bstate)
                        {
                            dr[dr1["PADNAME"].ToString() + "_PASSNUM"] = Convert.ToInt32(dr[dr1["PADNAME"].ToString() + "_PASSNUM"]) + 1;
                        }
                        else if (dr1["ISCOMPLETE"].ToString() == "1" && checkIsPass(Convert.ToInt32(dr1["PADCONTROLTIME"]), Convert.ToDateTime(dr1["STARTTIME"]), Convert.ToDateTime(dr1["COMPLETETIME"])))
                        {
                            dr[dr1["PADNAME"].ToString() + "_PASSNUM"] = Convert.ToInt32(dr[dr1["PADNAME"].ToString() + "_PASSNUM"]) + 1;
                        }
                    }
                    dr.EndEdit();
                }
                LSDS.AcceptChanges();
                // Second pass: every int cell still empty, such as counts for types this patient
                // never had, becomes 0 so totals and sums see numbers.
                foreach (DataRow dr in LSDS.Tables[0].Rows)
                {
                    dr.BeginEdit();
                    for (int i = 0; i < LSDS.Tables[0].Columns.Count; i++)
                    {
                        if (LSDS.Tables[0].Columns[i].DataType == typeof(int) && (dr[i] == null || dr[i].ToString().Length <= 0))
                        {
                            dr[i] = 0;
                        }
                    }
                    dr.EndEdit();
                }
                LSDS.AcceptChanges();
                DataSet newds = LSDS.Copy();
                EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO dao = new EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO(data);
                DataSet typeds = dao.GetEpadType();
                //获取列是否是全为空和0
                if (typeds.Tables != null)
                {
                    foreach (DataRow drrow in typeds.Tables[0].Rows)
                    {
                        if (!LSDS.Tables[0].Columns.Contains(drrow["PADNAME"].ToString()))
                            continue;
                        // Sums each type's PASSNUM and CONTROLNUM over all patients; the filter
                        // expression leaves out null cells.
                        int ipass = LSDS.Tables[0].Compute("sum(" + drrow["PADNAME"].ToString() + "_PASSNUM)", drrow["PADNAME"].ToString() + "_PASSNUM is not null") == null ? 0 : Convert.ToInt32(LSDS.Tables[0].Compute("sum(" + drrow["PADNAME"].ToString() + "_PASSNUM)", drrow["PADNAME"].ToString() + "_PASSNUM is not null"));
                        int icontrol = LSDS.Tables[0].Compute("sum(" + drrow["PADNAME"].ToString() + "_CONTROLNUM)", drrow["PADNAME"].ToString() + "_CONTROLNUM is not null") == null ? 0 : Convert.ToInt32(LSDS.Tables[0].Compute("sum(" + drrow["PADNAME"].ToString() + "_CONTROLNUM)", drrow["PADNAME"].ToString() + "_CONTROLNUM is not null"));
                        // A type with zero in both sums is removed with all three of its columns,
                        // so the caller's totals skip it. Any other type is listed in ColDs for
                        // display.
                        if (ipass == 0 && icontrol == 0)
                        {
                            if (LSDS.Tables[0].Columns.Contains(drrow["PADNAME"].ToString()))
                            {
                                LSDS.Tables[0].Columns.Remove(drrow["PADNAME"].ToString());
                                LSDS.Tables[0].Columns.Remove(drrow["PADNAME"].ToString() + "_PASSNUM");
                                LSDS.Tables[0].Columns.Remove(drrow["PADNAME"].ToString() + "_CONTROLNUM");
                                continue;
                            }
                        }
                        else
                        {
                            DataRow dr = ColDs.NewRow();
                            dr["COLNAME"] = drrow["PADNAME"].ToString();
                            ColDs.Rows.Add(dr);
                        }
                    }
                }
                return LSDS;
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
        /// Per-doctor summary: each control row in range counts toward its CHARGEDOCTORID.
        /// CONTRONUM and CONTROCOUNT grow together, and so do PASSNUM and PASSCOUNT. Rows without a
        /// doctor id are skipped. Afterwards each doctor gets an in-hospital patient count and
        /// PASSRATIO as a percentage.
        /// </summary>
        public DataSet GetControlPatientForYS(DateTime startTime, DateTime endTime, bool isByTime,string OfficeID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {

                DataSet tempds = new DataSet();
                DataTable tempdt = new DataTable();
                tempdt.Columns.Add("DOCTORID",typeof(string));
                tempdt.Columns.Add("DOCTORNAME",typeof(string));
                tempdt.Columns.Add("PASSRATIO",typeof(decimal));
                tempdt.Columns.Add("PATIENTNUM", typeof(int));
                tempdt.Columns.Add("PASSNUM",typeof(int));
                tempdt.Columns.Add("CONTRONUM",typeof(int));
                tempdt.Columns.Add("PASSCOUNT",typeof(int));
                tempdt.Columns.Add("CONTROCOUNT", typeof(int));
                tempds.Tables.Add(tempdt);
                EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO patientcontrol = new EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO(data);
                // "全院" is passed as the scope, so the query is limited by officeID and the time
                // range only.
                DataSet ds = patientcontrol.GetPadControl(startTime, endTime, isByTime,OfficeID,"全院");

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (dr["CHARGEDOCTORID"] == null || string.IsNullOrEmpty(dr["CHARGEDOCTORID"].ToString()))
                        continue;
                    // A doctor already in the table gets its counters raised; otherwise a new row
                    // is added with CONTRONUM and CONTROCOUNT starting at 1.
                    if (tempds.Tables[0].Select("DOCTORID='" + dr["CHARGEDOCTORID"].ToString() + "'").Length > 0)
                    {
                        tempds.Tables[0].Select("DOCTORID='" + dr["CHARGEDOCTORID"].ToString() + "'")[0].BeginEdit();
                        tempds.Tables[0].Select("DOCTORID='" + dr["CHARGEDOCTORID"].ToString() + "'")[0]["CONTRONUM"] = Convert.ToInt32(tempds.Tables[0].Select("DOCTORID='" + dr["CHARGEDOCTORID"].ToString() + "'")[0]["CONTRONUM"]) + 1;
                        tempds.Tables[0].Select("DOCTORID='" + dr["CHARGEDOCTORID"].ToString() + "'")[0]["CONTROCOUNT"] = Convert.ToInt32(tempds.Tables[0].Select("DOCTORID='" + dr["CHARGEDOCTORID"].ToString() + "'")[0]["CONTROCOUNT"]) + 1;
                        DateTime EndTime = Convert.ToDateTime(dr["STARTTIME"]).AddHours(Convert.ToDouble(dr["PADCONTROLTIME"]));//应该完成时间
                        TimeSpan ts = EndTime - DateTime.Now;
                        DataSet dssingle = new EntityDAO.His.Common.EPatientPadRecordDAO(data).FindPatientPadRecordByPadNameID(dr["INHOSID"].ToString(), Convert.ToInt32(dr["INHOSTIMES"]), dr["PADNAMEID"].ToString());
                        //首先去程控记评表查询是否有程控记录
                        if (dssingle.Tables[0].Rows.Count == 0 && ts.TotalMinutes < 0)
                        {
                            tempds.Tables[0].Select("DOCTORID='" + dr["CHARGEDOCTORID"].ToString() + "'")[0]["PASSNUM"] = Convert.ToInt32(tempds.Tables[0].Select("DOCTORID='" + dr["CHARGEDOCTORID"].ToString() + "'")[0]["PASSNUM"]) + 1;
                            tempds.Tables[0].Select("DOCTORID='" + dr["CHARGEDOCTORID"].ToString() + "'")[0]["PASSCOUNT"] = Convert.ToInt32(tempds.Tables[0].Select("DOCTORID='" + dr["CHARGEDOCTORID"].ToString() + "'")[0]["PASSCOUNT"]) + 1;
                        }
                        else if (dr["ISCOMPLETE"].ToString() == "1" && checkIsPass(Convert.ToInt32(dr["PADCONTROLTIME"]), Convert.ToDateTime(dr["STARTTIME"]), Convert.ToDateTime(dr["COMPLETETIME"])))
                        {
                            tempds.Tables[0].Select("DOCTORID='" + dr["CHARGEDOCTORID"].ToString() + "'")[0]["PASSNUM"] = Convert.ToInt32(tempds.Tables[0].Select("DOCTORID='" + dr["CHARGEDOCTORID"].ToString() + "'")[0]["PASSNUM"]) + 1;
                            tempds.Tables[0].Select("DOCTORID='" + dr["CHARGEDOCTORID"].ToString() + "'")[0]["PASSCOUNT"] = Convert.ToInt32(tempds.Tables[0].Select("DOCTORID='" + dr["CHARGEDOCTORID"].ToString() + "'")[0]["PASSCOUNT"]) + 1; ;
                        }
                        tempds.Tables[0].Select("DOCTORID='" + dr["CHARGEDOCTORID"].ToString() + "'")[0].EndEdit();
                    }
                    else
                    {
                        // The first row for a doctor also gives the display name from USERNAME.
                        // PASSRATIO and PATIENTNUM start at 0 and are filled after the loop.
                        DataRow dr1 = tempds.Tables[0].NewRow();
                        dr1["DOCTORID"] = dr["CHARGEDOCTORID"];
                        dr1["DOCTORNAME"] = dr["USERNAME"];
                        dr1["PASSRATIO"] = 0;
                        dr1["PATIENTNUM"] = 0;
                        dr1["CONTRONUM"] = 1;
                        dr1["CONTROCOUNT"] = 1;
                        DateTime EndTime = Convert.ToDateTime(dr["STARTTIME"]).AddHours(Convert.ToDouble(dr["PADCONTROLTIME"]));//应该完成时间
                        TimeSpan ts = EndTime - DateTime.Now;
                        //首先去程控记评表查询是否有程控记录
                        DataSet dssingle = new EntityDAO.His.Common.EPatientPadRecordDAO(data).FindPatientPadRecordByPadNameID(dr["INHOSID"].ToString(), Convert.ToInt32(dr["INHOSTIMES"]), dr["PADNAMEID"].ToString());
                        if (dssingle.Tables[0].Rows.Count == 0 && ts.TotalMinutes < 0)
                        {
                            dr1["PASSNUM"] = 1;
                            dr1["PASSCOUNT"] = 1;
                        }
                        else if (dr["ISCOMPLETE"].ToString() == "1" && checkIsPass(Convert.ToInt32(dr["PADCONTROLTIME"]), Convert.ToDateTime(dr["STARTTIME"]), Convert.ToDateTime(dr["COMPLETETIME"])))
                        {
                            dr1["PASSNUM"] = 1;
                            dr1["PASSCOUNT"] = 1;
                        }
                        else
                        {
                            dr1["PASSNUM"] = 0;
                            dr1["PASSCOUNT"] = 0;
                        }
                        tempds.Tables[0].Rows.Add(dr1);
                    }
                }
                tempds.AcceptChanges();
                EntityDAO.His.Inpatient.InHosRecordDAO inHosRecordDAO = new EntityDAO.His.Inpatient.InHosRecordDAO(data);
                foreach (DataRow dr in tempds.Tables[0].Rows)
                {
                    dr.BeginEdit();
                    // Patient count is the number of in-hospital patients in the doctor's charge,
                    // queried with an empty office and isAllOffice false.
                    dr["PATIENTNUM"] = inHosRecordDAO.GetInHosPatientInfoByIsAllOffice(dr["DOCTORID"].ToString(), "",false).Tables[0].Rows.Count;
                    //首先获取医生未程控合格率
                    if (dr["CONTRONUM"] == null || dr["CONTRONUM"].ToString() == "0")
                    {
                        dr["PASSRATIO"] = 0;
                    }
                    else
                    {
                        // Ratio is PASSCOUNT divided by CONTROCOUNT times 100, rounded to two
                        // places; for example 3 of 8 gives 37.5. The zero check above avoids
                        // dividing by zero.
                        dr["PASSRATIO"] = Math.Round(Convert.ToDecimal(dr["PASSCOUNT"]) / Convert.ToDecimal(dr["CONTROCOUNT"]) * 100, 2);
                        dr.EndEdit();
                    }
                }
                return tempds;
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
       
        #region 医生管理品质使用
        /// <summary>
        /// Doctor compliance grid, built the same way as GetPadControl but grouped by doctor:
        /// BulidDoctorDs gives one row per doctor and FillDoctorData fills counts per record type.
        /// This method then adds totals, in-hospital patient counts and a percentage ratio per
        /// doctor.
        /// </summary>
        public DataSet GetDoctorPadControl(DateTime startTime, DateTime endTime, bool isByTime, out DataTable ColDs, string officeID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO patientcontrol = new EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO(data);
                DataSet ds = patientcontrol.GetPadControl(startTime, endTime, isByTime, officeID,"全院");
                DataSet Rds = FillDoctorData(BulidDoctorDs(startTime, endTime, isByTime, officeID), ds, out ColDs);
                if (Rds == null || Rds.Tables.Count <= 0 || Rds.Tables[0].Rows.Count <= 0)
                {
                    return Rds;
                }
                // The four summary columns are added together only when CONTRONUM is missing.
                if (!Rds.Tables[0].Columns.Contains("CONTRONUM"))
                {
                    Rds.Tables[0].Columns.Add("CONTRONUM", typeof(int));
                    Rds.Tables[0].Columns.Add("PASSNUM", typeof(int));
                    Rds.Tables[0].Columns.Add("PASSRATIO", typeof(decimal));
                    Rds.Tables[0].Columns.Add("PATIENTNUM", typeof(int));
                }
                DataSet dsType = patientcontrol.GetEpadType();
                //获取已程控人数合计和未达标人数合计
                foreach (DataRow dr in Rds.Tables[0].Rows)
                {
                    int controlsum = 0;
                    int passsum = 0;
                    foreach (DataRow drdr in dsType.Tables[0].Rows)
                    {
                        if (Rds.Tables[0].Columns.Contains(drdr["PADNAME"].ToString()))
                        {
                            controlsum += Convert.ToInt32(dr[drdr["PADNAME"].ToString() + "_CONTROLNUM"]);
                            passsum += Convert.ToInt32(dr[drdr["PADNAME"].ToString() + "_PASSNUM"]);
                        }
                    }
                    dr.BeginEdit();
                    dr["CONTRONUM"] = controlsum;
                    dr["PASSNUM"] = passsum;
                    dr.EndEdit();
                }
                // Commits the totals before the patient-count pass edits the same rows again.
                Rds.AcceptChanges();
                EntityDAO.His.Inpatient.InHosRecordDAO inHosRecordDAO = new EntityDAO.His.Inpatient.InHosRecordDAO(data);
                foreach (DataRow dr in Rds.Tables[0].Rows)
                {
                    dr.BeginEdit();
                    // Uses CHARGEDOCTORID from the grid row and counts that doctor's in-hospital
                    // patients.
                    dr["PATIENTNUM"] = inHosRecordDAO.GetInHosPatientInfoByIsAllOffice(dr["CHARGEDOCTORID"].ToString(), "", false).Tables[0].Rows.Count;
                    //首先获取医生未程控合格率
                    if (dr["CONTRONUM"] == null || dr["CONTRONUM"].ToString() == "0")
                    {
                        dr["PASSRATIO"] = 0;
                    }
                    else
                    {
                        // PASSNUM over CONTRONUM times 100, rounded to two places; for example 1
                        // of 3 gives 33.33.
                        dr["PASSRATIO"] = Math.Round(Convert.ToDecimal(dr["PASSNUM"]) / Convert.ToDecimal(dr["CONTRONUM"]) * 100, 2);
                        dr.EndEdit();
                    }
                }
                return Rds;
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
        /// Same steps as FillData, with two differences: control rows are matched to the grid row
        /// by CHARGEDOCTORID and USERNAME, and there is no signature check. Failures are overdue
        /// rows with no record and rows completed later than allowed. All-zero types are dropped
        /// and the rest listed in ColDs; returns null for an empty grid.
        /// </summary>
        private DataSet FillDoctorData(DataSet LSDS, DataSet DatasetDs, out DataTable ColDs)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            ColDs = new DataTable();
            ColDs.Columns.Add("COLNAME", typeof(string));
            try
            {
                if (LSDS.Tables == null || LSDS.Tables[0].Rows.Count <= 0)
                {
                    return null;
                }
                foreach (DataRow dr in LSDS.Tables[0].Rows)
                {
                    dr.BeginEdit();
                    // Both the doctor id and the user name must match, so a doctor listed under
                    // two names gets two grid rows.
                    DataRow[] tempdr = DatasetDs.Tables[0].Select("CHARGEDOCTORID='" + dr["CHARGEDOCTORID"].ToString() + "'AND USERNAME='" + dr["USERNAME"].ToString() + "'");
                    for (int i = 0; i < tempdr.Length; i++)
                    {
                        //现获取所有病人的已程控的类型
                        DataRow dr1 = tempdr[i];
                        dr[dr1["PADNAME"].ToString()] = dr1["PADNAME"];
                        if (dr[dr1["PADNAME"].ToString() + "_CONTROLNUM"] == null || dr[dr1["PADNAME"].ToString() + "_CONTROLNUM"].ToString().Length <= 0)
                        {
                            dr[dr1["PADNAME"].ToString() + "_CONTROLNUM"] = 0;
                        }
                        if (dr[dr1["PADNAME"].ToString() + "_PASSNUM"] == null || dr[dr1["PADNAME"].ToString() + "_PASSNUM"].ToString().Length <= 0)
                        {
                            dr[dr1["PADNAME"].ToString() + "_PASSNUM"] = 0;
                        }
                        dr[dr1["PADNAME"].ToString() + "_CONTROLNUM"] = Convert.ToInt32(dr[dr1["PADNAME"].ToString() + "_CONTROLNUM"]) + 1;
                        DateTime EndTime = Convert.ToDateTime(dr1["STARTTIME"]).AddHours(Convert.ToDouble(dr1["PADCONTROLTIME"]));//应该完成时间
                        TimeSpan ts = EndTime - DateTime.Now;
                        DataSet dssingle = new EntityDAO.His.Common.EPatientPadRecordDAO(data).FindPatientPadRecordByPadNameID(dr1["INHOSID"].ToString(), Convert.ToInt32(dr1["INHOSTIMES"]), dr1["PADNAMEID"].ToString());
                        if (dssingle.Tables[0].Rows.Count == 0 && ts.TotalMinutes < 0)
                        {
                            dr[dr1["PADNAME"].ToString() + "_PASSNUM"] = Convert.ToInt32(dr[dr1["PADNAME"].ToString() + "_PASSNUM"]) + 1;
                        }
                        else if (dr1["ISCOMPLETE"].ToString() == "1" && checkIsPass(Convert.ToInt32(dr1["PADCONTROLTIME"]), Convert.ToDateTime(dr1["STARTTIME"]), Convert.ToDateTime(dr1["COMPLETETIME"])))
                        {
                            dr[dr1["PADNAME"].ToString() + "_PASSNUM"] = Convert.ToInt32(dr[dr1["PADNAME"].ToString() + "_PASSNUM"]) + 1;
                        }
                    }
                    dr.EndEdit();
                }
                LSDS.AcceptChanges();
                // Sets empty int cells to 0 so the sums and the later totals in
                // GetDoctorPadControl get numbers.
                foreach (DataRow dr in LSDS.Tables[0].Rows)
                {
                    dr.BeginEdit();
                    for (int i = 0; i < LSDS.Tables[0].Columns.Count; i++)
                    {
                        if (LSDS.Tables[0].Columns[i].DataType == typeof(int) && (dr[i] == null || dr[i].ToString().Length <= 0))
                        {
                            dr[i] = 0;
                        }
                    }
                    dr.EndEdit();
                }
                LSDS.AcceptChanges();
                DataSet newds = LSDS.Copy();
                EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO dao = new EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO(data);
                DataSet typeds = dao.GetEpadType();
                //获取列是否是全为空和0
                if (typeds.Tables != null)
                {
                    foreach (DataRow drrow in typeds.Tables[0].Rows)
                    {
                        // A type is skipped unless both of its count columns exist.
                        if (!LSDS.Tables[0].Columns.Contains(drrow["PADNAME"].ToString() + "_PASSNUM") || !LSDS.Tables[0].Columns.Contains(drrow["PADNAME"].ToString() + "_CONTROLNUM"))
                            continue;
                        int ipass = LSDS.Tables[0].Compute("sum(" + drrow["PADNAME"].ToString() + "_PASSNUM)", drrow["PADNAME"].ToString() + "_PASSNUM is not null") == null ? 0 : Convert.ToInt32(LSDS.Tables[0].Compute("sum(" + drrow["PADNAME"].ToString() + "_PASSNUM)", drrow["PADNAME"].ToString() + "_PASSNUM is not null"));
                        int icontrol = LSDS.Tables[0].Compute("sum(" + drrow["PADNAME"].ToString() + "_CONTROLNUM)", drrow["PADNAME"].ToString() + "_CONTROLNUM is not null") == null ? 0 : Convert.ToInt32(LSDS.Tables[0].Compute("sum(" + drrow["PADNAME"].ToString() + "_CONTROLNUM)", drrow["PADNAME"].ToString() + "_CONTROLNUM is not null"));
                        if (ipass == 0 && icontrol == 0)
                        {
                            if (LSDS.Tables[0].Columns.Contains(drrow["PADNAME"].ToString()))
                            {
                                LSDS.Tables[0].Columns.Remove(drrow["PADNAME"].ToString());
                                LSDS.Tables[0].Columns.Remove(drrow["PADNAME"].ToString() + "_PASSNUM");
                                LSDS.Tables[0].Columns.Remove(drrow["PADNAME"].ToString() + "_CONTROLNUM");
                                continue;
                            }
                        }
                        else
                        {
                            DataRow dr = ColDs.NewRow();
                            dr["COLNAME"] = drrow["PADNAME"].ToString();
                            ColDs.Rows.Add(dr);
                        }

                    }
                }
                return LSDS;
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
        /// Loads the doctors with control rows in range and adds three columns per record type,
        /// exactly as BulidDs does for patients.
        /// </summary>
        private DataSet BulidDoctorDs(DateTime startTime, DateTime endTime, bool isByTime, string officeID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO patientcontrol = new EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO(data);
                DataSet Patientds = patientcontrol.GetControlDoctorInfo(startTime, endTime, isByTime, officeID);
                DataSet typeds = patientcontrol.GetEpadType();

                if (Patientds != null && typeds.Tables != null)
                {
                    foreach (DataRow dr in typeds.Tables[0].Rows)
                    {
                        if (Patientds.Tables[0].Columns.Contains(dr["PADNAME"].ToString()))
                            continue;
                        Patientds.Tables[0].Columns.Add(dr["PADNAME"].ToString(), typeof(string));
                        Patientds.Tables[0].Columns.Add(dr["PADNAME"].ToString() + "_PASSNUM", typeof(int));
                        Patientds.Tables[0].Columns.Add(dr["PADNAME"].ToString() + "_CONTROLNUM", typeof(int));
                    }
                }
                return Patientds;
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
        
        /// <summary>
        /// 判断是否超时未达标
        /// </summary>
        /// <param name="controlTime">程控时限</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">完成时间</param>
        private bool checkIsPass(int controlTime, DateTime startTime, DateTime endTime)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            // The boundary counts as on time: exactly controlTime hours returns false.
            if ((endTime - startTime).TotalHours <= controlTime)
            {
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// 获取当前科室在时间范围内的超时的
        /// </summary>
        public DataSet GetTimeOutEpad(string officeID, DateTime dtstart, DateTime dtend)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO ptcontrol = new EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO(data);
                DataSet dsEntity = ptcontrol.GetTimeOutEpad(officeID, dtstart, dtend);
                // Clone copies the schema only, giving the empty result table that receives the
                // overdue rows.
                DataSet dsEntity1 = dsEntity.Clone();
                // The column is added to both tables, because the clone was taken before it
                // existed and ImportRow needs matching columns.
                if (dsEntity != null && !dsEntity.Tables[0].Columns.Contains("SURPLUSTIME"))
                {
                    dsEntity1.Tables[0].Columns.Add("SURPLUSTIME", typeof(string));
                    dsEntity.Tables[0].Columns.Add("SURPLUSTIME", typeof(string));
                }
                foreach (System.Data.DataRow dr in dsEntity.Tables[0].Rows)
                {
                    DateTime EndTime = Convert.ToDateTime(dr["STARTTIME"]).AddHours(Convert.ToDouble(dr["PADCONTROLTIME"]));//应该完成时间
                    TimeSpan ts = EndTime - DateTime.Now;
                    // Rows still before their due time are skipped; a row exactly at its due time
                    // (0 minutes) is kept.
                    if (ts.TotalMinutes > 0)
                        continue;
                    // Same hours-and-minutes text as the pending list, negative when overdue; for
                    // example -1 day -3 h -5 min gives "-27小时-5分钟".
                    dr["SURPLUSTIME"] = ts.Days * 24 + ts.Hours + "小时" + ts.Minutes + "分钟";
                    dsEntity1.Tables[0].ImportRow(dr);
                }
                return dsEntity1;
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
        /// 根据病人ID和病人编号以及记评类型删除记评类型
        /// </summary>
        /// <param name="inhosID">病人ID</param>
        /// <param name="inhostimes">病人编号</param>
        /// <param name="controlType">记评类型</param>
        public int DeleteEpadControlByControlType(string inhosID, int inhostimes, string controlType)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO oDao = new EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO(data);
                return oDao.DeleteEpadControlByControlType(inhosID, inhostimes, controlType);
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

        //根据病人ID、病人编号和记评类型获取记评超时的记录
        public DataSet GetTimeOutPad(string inHosID, int inHosTimes, string padNameID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO oDao = new EntityDAO.His.ErpPad.ENewpatientpadcontrolDAO(data);
                return oDao.GetTimeOutPad(inHosID, inHosTimes, padNameID);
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
    }
}
