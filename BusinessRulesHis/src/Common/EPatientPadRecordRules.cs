/*
 * Saves, deletes and queries patient record rows and the signature data attached to them, passing
 * the SQL work to EPatientPadRecordDAO and a few related DAOs. Each public method gets its own
 * connection from DataAccessFactory, opens it, does its work and closes it in a finally block, so
 * calls share no connection or state. Most write methods run their DAO calls inside a
 * SingleTransaction on that same connection; the read methods and a few writes run without one.
 * Each catch rethrows as LogonException, carrying the original message and the inner exception.
 * The insert and update paths also add or update an EIdiographrecordData row and, when supplied,
 * its Cadata, inside the same transaction as the record rows.
 */
using System;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.ErpPad;
using EntityDAO.His.ErpPad;
using EntityDAO.His.Common;
using System.Data;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// The class has no fields, so a single instance can serve many calls, and each method's
    /// connection lives only for that one call.
    /// </summary>
    public class EPatientPadRecordRules
    {
        /// <summary>
        /// 创建数据集容器对象,用来存放要插入的实体数据对象
        /// </summary>
        /// <param name="entityData">该数据集中的数据对象,存放的是所有要插入的电子病历数据对象</param>
        /// <returns>数据集对象</returns>
        public DataSet insertEntity(DataSet entityData,EIdiographrecordData entity)
        {

            // Every row is numbered before any connection is opened. EMaxValueDAO.GetMaxNo is
            // called without the dataAccess used below, so the numbering happens outside the
            // transaction started later.
            foreach (DataRow editrow in entityData.Tables[0].Rows)
            {
                editrow.BeginEdit();
                // Left-pads the number to ten characters with zeros: 123 becomes 0000000123. A
                // number that already has ten or more characters is left as it is.
                editrow["PADRECORDNO"] = EMaxValueDAO.GetMaxNo("E_PATIENTPADRECORD").PadLeft(10, '0');
                // Replaces each occurrence of the literal 新增 in FILENAME with the number just
                // assigned, so this line must come after the previous one. A FILENAME of 新增 with
                // number 0000000123 becomes 0000000123. A name without the literal stays
                // unchanged.
                editrow["FILENAME"] = editrow["FILENAME"].ToString().Replace("新增", editrow["PADRECORDNO"].ToString());
                editrow.EndEdit();
            }
            // One connection serves every DAO below, so the record rows, the second-table rows and
            // the signature data commit or roll back together.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();            //在此之前开始进行数据库操作
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);     //创建数据库操作事务对象
            tran.Begin();
            try
            {
                EPatientPadRecordDAO entityDAO = new EPatientPadRecordDAO(dataAccess);                 //创建数据库访问层,EntityDAO
                // For each record row, every row of the second table is re-stamped with that row's
                // PADRECORDNO, and a new copy of the whole second table is inserted. With two
                // record rows, the second-table rows are inserted twice, and the second set
                // carries the second number. When there is only one table, nothing in this loop
                // runs.
                foreach (DataRow deleteRow in entityData.Tables[0].Rows)
                {
                    if (entityData.Tables.Count == 2)
                    {
                        foreach (DataRow opinionRow in entityData.Tables[1].Rows)
                        {
                            opinionRow.BeginEdit();
                            opinionRow["PADRECORDNO"] = deleteRow["PADRECORDNO"];
                            opinionRow.EndEdit();
                        }
                        ConsultationDAO opinionDAO = new ConsultationDAO(dataAccess);
                        DataSet copyData = new DataSet();
                        // Copy() detaches the table so it can join the new DataSet. A DataTable
                        // can belong to only one DataSet, so adding entityData.Tables[1] directly
                        // would throw.
                        copyData.Tables.Add(entityData.Tables[1].Copy());
                        opinionDAO.insertEntity(copyData);
                    }
                }
                // The record rows are inserted after the second-table rows, on the same open
                // transaction.
                entityDAO.insertEntity(entityData);
                if (entity != null)
                {
                    // Only the first record row is linked to the signing entity, so with several
                    // rows the others get no signature data here. An empty table 0 throws at this
                    // index; the catch below then rolls everything back.
                    entity.Padrecordno = entityData.Tables[0].Rows[0]["PADRECORDNO"].ToString();
                    EIdiographrecordDAO idiographrecord = new EIdiographrecordDAO(dataAccess);
                    // Looks for an existing signature for this record and doctor. EscapeSqlText
                    // doubles single quotes, so a doctor id of ab'c becomes ab''c and stays inside
                    // its quoted literal.
                    EntityList<EIdiographrecordData> elst = idiographrecord.Get("PADRECORDNO='" + EscapeSqlText(entity.Padrecordno) + "' AND IDIOGRAPHDOCTORID='" + EscapeSqlText(entity.Idiographdoctorid) + "'");
                    // A match means the signature is updated in place. No match means this is the
                    // first signature for this record and doctor.
                    if (elst != null && elst.Count > 0)
                    {
                        idiographrecord.Update(entity);
                        // Cadata is touched only when the 电子病历签名方式 setting equals CA签名 and the
                        // caller supplied Cadata. Otherwise only the signature row above changes.
                        if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["电子病历签名方式"].DefaultValue == "CA签名" && entity.Cadata!=null)
                        {
                            ECaIdiographrecordDAO caDAO = new ECaIdiographrecordDAO(dataAccess);
                            // The Cadata row is found through the Idiographrecordid of the first
                            // matching signature row.
                            EntityList<ECaIdiographrecordData> calst = caDAO.Get("IDIOGRAPHRECORDID='" + elst[0].Idiographrecordid + "' ");
                            if (calst != null && calst.Count > 0)
                            {
                                // Copying the stored Caid makes the update target the existing
                                // Cadata row instead of whatever Caid the caller sent.
                                entity.Cadata.Caid = calst[0].Caid;
                                caDAO.Update(entity.Cadata);
                            }
                            else
                            {
                                // A new Cadata row is tied to the existing signature by its
                                // Idiographrecordid before it is inserted.
                                entity.Cadata.Idiographrecordid = elst[0].Idiographrecordid;
                                caDAO.Insert(entity.Cadata);
                            }
                        }
                    }
                    else
                    {
                        idiographrecord.Insert(entity);
                        // This branch inserts Cadata whenever it is present, without reading the
                        // signing-mode setting. It also does not set Idiographrecordid here, so
                        // the row keeps whatever link the caller gave it.
                        if (entity.Cadata!=null)
                        {
                            ECaIdiographrecordDAO caDAO = new ECaIdiographrecordDAO(dataAccess);
                            caDAO.Insert(entity.Cadata);
                        }                       
                    }
                }
                // The commit runs only after every insert and signature step has succeeded. The
                // DataSet returned is the caller's own, now holding the assigned numbers and file
                // names.
                tran.Commit();                            //提交事务
                return entityData;
            }
            catch (Exception ex)
            {
                // Any exception, including an empty table 0, undoes every insert from this call.
                // The numbers and file names written into the caller's rows before the connection
                // opened remain on those rows.
                tran.Rollback();      //回滚事务
                // Callers that catch by type see only LogonException; the original exception is
                // kept as InnerException.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on both success and failure, after the return value has been computed.
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        /// 创建数据集容器对象,用来存放要当前修改过的属性的未知
        /// </summary>
        /// <param name="entityData">该数据集中的数据对象,存放的是所有修改的电子病历的位属性</param>
        public void updateEntity(DataSet entityData, EIdiographrecordData entity)
        {
            // Only rows in the Added state get a new number; rows loaded from the database keep
            // theirs, so one call can save new and changed rows together. Unlike insertEntity,
            // FILENAME is not rewritten here.
            foreach (DataRow row in entityData.Tables[0].Rows)
            {
                if (row.RowState == DataRowState.Added)
                {
                    row.BeginEdit();
                    // Uses the same ten-character zero padding as insertEntity: 45 becomes
                    // 0000000045.
                    row["PADRECORDNO"] = EMaxValueDAO.GetMaxNo("E_PATIENTPADRECORD").PadLeft(10, '0');
                    row.EndEdit();
                }
            }
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();         //在此之前开始进行数据库操作
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);     //创建数据库操作事务对象
            tran.Begin();
            try
            {
                 EPatientPadRecordDAO entityDAO = new EPatientPadRecordDAO(dataAccess); 
                // The DAO applies the DataSet's changes on the transaction's connection before the
                // signature step runs.
                entityDAO.updateEntity(entityData);
                if (entity != null)
                {
                    // In CA mode, a Padrecordno the caller supplied is kept; otherwise, or when it
                    // is null or empty, the number from the first row is used. Example: in CA
                    // mode, Padrecordno 0000000007 stays 0000000007 even if row 0 holds another
                    // number.
                    if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["电子病历签名方式"].DefaultValue != "CA签名" || string.IsNullOrEmpty(entity.Padrecordno))
                    {
                        // Needs at least one row in table 0. An empty table throws here, and the
                        // whole update rolls back.
                        entity.Padrecordno = entityData.Tables[0].Rows[0]["PADRECORDNO"].ToString();
                    }
                   
                    EIdiographrecordDAO idiographrecord = new EIdiographrecordDAO(dataAccess);
                    // Uses the same record-and-doctor lookup as insertEntity, with single quotes
                    // doubled in both values.
                    EntityList<EIdiographrecordData> elst = idiographrecord.Get("PADRECORDNO='" + EscapeSqlText(entity.Padrecordno) + "' AND IDIOGRAPHDOCTORID='" + EscapeSqlText(entity.Idiographdoctorid) + "'");
                    // The branch below follows insertEntity: it updates when a signature exists
                    // for this record and doctor, and inserts otherwise.
                    if (elst != null && elst.Count > 0)
                    {
                        idiographrecord.Update(entity);
                        if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["电子病历签名方式"].DefaultValue == "CA签名" && entity.Cadata != null)
                        {
                            ECaIdiographrecordDAO caDAO = new ECaIdiographrecordDAO(dataAccess);
                            // The Cadata row is located through the first matching signature's
                            // Idiographrecordid.
                            EntityList<ECaIdiographrecordData> calst = caDAO.Get("IDIOGRAPHRECORDID='" + elst[0].Idiographrecordid + "' ");
                            if (calst != null && calst.Count > 0)
                            {
                                // The stored Caid is reused so the existing Cadata row is the one
                                // updated.
                                entity.Cadata.Caid = calst[0].Caid;
                                caDAO.Update(entity.Cadata);
                            }
                            else
                            {
                                entity.Cadata.Idiographrecordid = elst[0].Idiographrecordid;
                                caDAO.Insert(entity.Cadata);
                            }
                        }
                    }
                    else
                    {
                        // As in insertEntity, this branch inserts Cadata whenever it is present,
                        // without reading the signing-mode setting.
                        idiographrecord.Insert(entity);
                        if (entity.Cadata != null)
                        {
                            ECaIdiographrecordDAO caDAO = new ECaIdiographrecordDAO(dataAccess);
                            caDAO.Insert(entity.Cadata);
                        }
                    }
                }
                // The record changes and the signature insert or update commit together.
                tran.Commit();                            //提交事务
            }
            catch (Exception ex)
            {
                // Undoes the record changes and the signature step. Numbers already written into
                // Added rows stay on the caller's DataSet.
                tran.Rollback();      //回滚事务
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        /// 创建数据集容器对象,用来存放要提出的实体数据对象
        /// </summary>
        /// <param name="entityData">该数据集中的数据对象,存放的是所有要删除的电子病历数据对象</param>
        public void deleteEntity(DataSet entityData)
        {
            // The whole DataSet goes to the DAO inside one transaction, so any exception rolls
            // back the deletes this call has made so far.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);     //创建数据库操作事务对象
            tran.Begin();
            try
            {
                EPatientPadRecordDAO entityDAO = new EPatientPadRecordDAO(dataAccess);                 //创建数据库访问层,EntityDAO
                entityDAO.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();      //回滚事务
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        /// 根据病历单流水号删除电子病历数据
        /// </summary>
        /// <param name="padrecordno">病历单流水号</param>
        public void deleteEntity(string padrecordno)
        {
            // Uses the same open, transaction and close sequence as the DataSet overload, keyed by
            // one record number.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);     //创建数据库操作事务对象
            tran.Begin();
            try
            {
                EPatientPadRecordDAO entityDAO = new EPatientPadRecordDAO(dataAccess);                 //创建数据库访问层,EntityDAO
                entityDAO.deleteEntity(padrecordno);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();      //回滚事务
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        /// 根据志主键查询数据
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns>数据集对象</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Read-only: no transaction is started; the connection is only opened and closed. An
            // argument typed as string binds to the string overload below at compile time, so this
            // overload is reached for other key types or for values typed as object.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO entityDAO = new EPatientPadRecordDAO(dataAccess);

                return entityDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        /// 根据志主键查询数据
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns>数据集对象</returns>
        public DataSet FindByPrimaryKey(string strKeyValue)
        {
            // Same as the object overload, but passes a string key to the DAO's string overload.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO entityDAO = new EPatientPadRecordDAO(dataAccess);

                return entityDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        /// 根据复合主键查询数据
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns>数据集对象</returns> 
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // For composite keys: the ArrayList is handed to the DAO as given, without reordering
            // or checks.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO entityDAO = new EPatientPadRecordDAO(dataAccess);

                return entityDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        ///  根据住院号查询评估单
        /// </summary>
        /// <param name="InHosId"></param>
        /// <param name="CurrentInHosMark"></param>
        /// <returns></returns>
        public DataSet FindPatientPadRecord(string InHosId, string CurrentInHosMark)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO pad_dao = new EPatientPadRecordDAO(dataAccess);
                // Two reads share one connection: the regular records and the upgrade records for
                // the same stay.
                DataSet ds = pad_dao.FindPatientPadRecord(InHosId, CurrentInHosMark);
                DataSet dsupgrad=pad_dao.FindUpgradePadRecord(InHosId, CurrentInHosMark);
                // Only the first upgrade row is merged, even when the upgrade query returns
                // several.
                if (dsupgrad != null && dsupgrad.Tables[0].Rows.Count > 0)
                {
                    // When there are no regular rows, the upgrade result's schema is cloned so the
                    // imported row has a table of matching shape. Clone copies the columns without
                    // the rows and replaces the DataSet created just before it.
                    if (ds == null || ds.Tables[0].Rows.Count <= 0)
                    {
                        ds = new DataSet();
                        ds = dsupgrad.Clone();
                    }
                    // ImportRow copies the row's values and row state into table 0, matching
                    // columns by name.
                    ds.Tables[0].ImportRow(dsupgrad.Tables[0].Rows[0]);
                }
                // Clears pending row states before the view copy, so the imported row is no longer
                // marked as changed.
                ds.AcceptChanges();
                DataView dv = ds.Tables[0].DefaultView;
                // Ascending PADTIME places the merged upgrade row among the others by time. Rows
                // at 10:00 and 08:00 plus an upgrade row at 09:00 come back in the order 08:00,
                // 09:00, 10:00.
                dv.Sort = "PADTIME Asc";
                DataSet ds1 = new DataSet();
                // ToTable turns the sorted view into a new table, so the result is a new
                // single-table DataSet separate from ds.
                ds1.Tables.Add(dv.ToTable());
                // The rows copied from the view are marked unchanged, so the caller receives them
                // with no pending changes.
                ds1.AcceptChanges();
                return ds1;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        ///  根据住院号查询评估单
        /// </summary>
        /// <param name="InHosId"></param>
        /// <param name="CurrentInHosMark"></param>
        /// <param name="PadNameID"></param>
        /// <returns></returns>
        public DataSet FindPatientPadRecord(string InHosId, string CurrentInHosMark, string PadNameID)
        {
            // Unlike the two-argument overload, this returns the DAO result directly, with no
            // upgrade merge and no sorting.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO pad_dao = new EPatientPadRecordDAO(dataAccess);
                return pad_dao.FindPatientPadRecord(InHosId, CurrentInHosMark, PadNameID);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        /// 查询医生下所有评估单
        /// </summary>
        /// <param name="DoctorID"></param>
        /// <returns></returns>
        public DataSet FindPatientPadRecord(string DoctorID)
        {
            // Filtering by doctor happens entirely in the DAO, and the result is returned as the
            // DAO built it.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO pad_dao = new EPatientPadRecordDAO(dataAccess);
                return pad_dao.FindPatientPadRecord(DoctorID);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        /// 查询所有评估单
        /// </summary>
        /// <returns></returns>
        public DataSet FindPatientPadRecord()
        {
            // Takes no filter arguments and returns whatever the DAO's parameterless query
            // produces.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO pad_dao = new EPatientPadRecordDAO(dataAccess);
                return pad_dao.FindPatientPadRecord();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        /// 查询要提交的评估单
        /// </summary>
        /// <returns></returns>
        public DataSet FindSubmitPatientPad()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO pad_dao = new EPatientPadRecordDAO(dataAccess);
                // Passes a one-element state array holding 15 to the state-based DAO query.
                return pad_dao.FindPatientPadRecordByState(new string[] { "15"});

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
       /// <summary>
        /// 根据病人住院号得到病历文档名称
        /// </summary>
        /// <param name="InHosId"></param>
        /// <param name="CurrentInHosMark"></param>
        /// <returns></returns>
        public DataSet FindPadName(string InHosId, string CurrentInHosMark)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO pad_dao = new EPatientPadRecordDAO(dataAccess);
                // Returned without the operator-name columns that the doctor and office overloads
                // add through upData.
                return pad_dao.FindPadName(InHosId, CurrentInHosMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        /// 根据医生工号得到电子病历文档文件名
        /// </summary>
        /// <param name="RegisterDoctorID">医生工号</param>
        /// <returns></returns>
        public DataSet FindPadName(string RegisterDoctorID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO pad_dao = new EPatientPadRecordDAO(dataAccess);
                // upData must run before the finally block closes dataAccess, because it makes its
                // own operator-name lookups on this connection.
                DataSet ds=upData(pad_dao.FindPadName(RegisterDoctorID),dataAccess);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        /// 根据科室得到电子病历文档文件名
        /// </summary>
        /// <param name="inHosOfficeID">科室</param>
        /// <returns></returns>
        public DataSet FindPadNameByOffice(string inHosOfficeID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO pad_dao = new EPatientPadRecordDAO(dataAccess);
                // Adds the same name columns as FindPadName(RegisterDoctorID), for the office
                // result, while the connection is still open.
                return upData(pad_dao.FindPadNameByOffice(inHosOfficeID), dataAccess);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        ///  锁定评估单
        /// </summary>
        /// <param name="InHosId"></param>
        /// <param name="CurrentInHosMark"></param>
        /// <param name="PadNameID"></param>
        /// <param name="OperateID"></param>
        /// <returns></returns>
        public int LockPatientPadRecord(string InHosId, string CurrentInHosMark, string PadNameID, string OperateID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);     //创建数据库操作事务对象
            tran.Begin();
            try
            {
                EPatientPadRecordDAO entityDAO = new EPatientPadRecordDAO(dataAccess);                 //创建数据库访问层,EntityDAO
                // Passes 1 to UpdateIsLock; UnLockPatientPadRecord passes 0 through the same DAO
                // call. The return value is the DAO's count.
                int i = entityDAO.UpdateIsLock(InHosId, CurrentInHosMark, PadNameID,1,OperateID);
                // Commits before returning, so the count reaches the caller only once the lock
                // change is committed.
                tran.Commit();
                return i;
            }
            catch (Exception ex)
            {
                tran.Rollback();      //回滚事务
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        ///  解锁评估单
        /// </summary>
        /// <param name="InHosId"></param>
        /// <param name="CurrentInHosMark"></param>
        /// <param name="PadNameID"></param>
        /// <param name="OperateID"></param>
        /// <returns></returns>
        public int UnLockPatientPadRecord(string InHosId, string CurrentInHosMark, string PadNameID, string OperateID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);     //创建数据库操作事务对象
            tran.Begin();
            try
            {
                EPatientPadRecordDAO entityDAO = new EPatientPadRecordDAO(dataAccess);                 //创建数据库访问层,EntityDAO
                // Passing 0 clears the lock value that LockPatientPadRecord sets with 1.
                int i = entityDAO.UpdateIsLock(InHosId, CurrentInHosMark, PadNameID, 0,OperateID);
                tran.Commit();
                return i;
            }
            catch (Exception ex)
            {
                tran.Rollback();      //回滚事务
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        /// 修改评估单状态
        /// </summary>
        /// <param name="PadState"></param>
        /// <param name="PadRecordNo"></param>
        /// <param name="OperateID"></param>
        /// <returns></returns>
        public int UpdatePadStat(int PadState,string PadRecordNo,string OperateID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);     //创建数据库操作事务对象
            tran.Begin();
            try
            {
                EPatientPadRecordDAO entityDAO = new EPatientPadRecordDAO(dataAccess);                 //创建数据库访问层,EntityDAO
               // The DAO's count is returned after the commit.
               int i = entityDAO.UpdatePadStat(PadState, PadRecordNo, OperateID);
                tran.Commit();
                return i;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }

        }
        /// <summary>
        /// 修改病历数据显示
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="dao"></param>
        /// <returns></returns>
        private DataSet upData(DataSet ds, IDataAccess dao)
        {
            // A single OperatorDAO on the caller's open connection serves every name lookup, so
            // the caller must keep dataAccess open until this method returns.
            OperatorDAO opedao = new OperatorDAO(dao);
            // Six display columns are created with the default string type, and each is filled
            // from its matching ...ID column below.
            DataColumn registerdoctor = new DataColumn();
            DataColumn endOperatorId = new DataColumn();
            DataColumn directorauditing = new DataColumn();
            DataColumn superiorauditing = new DataColumn();
            DataColumn lockdoctor = new DataColumn();
            DataColumn pigeonholeOperator = new DataColumn();

            registerdoctor.ColumnName = "REGISTERDOCTOR";
            endOperatorId.ColumnName = "ENDOPERATOR";
            directorauditing.ColumnName = "DIRECTORAUDITING";
            superiorauditing.ColumnName = "SUPERIORAUDITING";
            lockdoctor.ColumnName = "LOCKDOCTOR";
            pigeonholeOperator.ColumnName = "PIGEONHOLEOPERATOR";

            // Adding the columns changes table 0 in place. The table must already hold the six
            // ...ID columns read below and must not already have these names; otherwise Add or the
            // row indexer throws.
            ds.Tables[0].Columns.Add(registerdoctor);
            ds.Tables[0].Columns.Add(endOperatorId);
            ds.Tables[0].Columns.Add(directorauditing);
            ds.Tables[0].Columns.Add(superiorauditing);
            ds.Tables[0].Columns.Add(lockdoctor);
            ds.Tables[0].Columns.Add(pigeonholeOperator);
            // Each row can cost up to six lookups, one per non-empty ID. For example, 20 rows with
            // three IDs filled make 60 lookup calls on the connection.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // A null ID reads as DBNull, whose ToString is empty, so both null and empty IDs
                // leave the name column as DBNull.
                if (dr["REGISTERDOCTORID"].ToString() != "")
                {
                    dr.BeginEdit();
                    dr["REGISTERDOCTOR"] = opedao.FindOperatorNameByOperatorNO(dr["REGISTERDOCTORID"].ToString());
                    dr.EndEdit();
                }
                if (dr["ENDOPERATORID"].ToString() != "")
                {
                    dr.BeginEdit();
                    dr["ENDOPERATOR"] = opedao.FindOperatorNameByOperatorNO(dr["ENDOPERATORID"].ToString());
                    dr.EndEdit();
                }
                if (dr["DIRECTORAUDITINGID"].ToString() != "")
                {
                    dr.BeginEdit();
                    dr["DIRECTORAUDITING"] = opedao.FindOperatorNameByOperatorNO(dr["DIRECTORAUDITINGID"].ToString());
                    dr.EndEdit();
                }
                if (dr["SUPERIORAUDITINGID"].ToString() != "")
                {
                    dr.BeginEdit();
                    dr["SUPERIORAUDITING"] = opedao.FindOperatorNameByOperatorNO(dr["SUPERIORAUDITINGID"].ToString());
                    dr.EndEdit();
                }
                if (dr["LOCKDOCTORID"].ToString() != "")
                {
                    dr.BeginEdit();
                    dr["LOCKDOCTOR"] = opedao.FindOperatorNameByOperatorNO(dr["LOCKDOCTORID"].ToString());
                    dr.EndEdit();
                }
                if (dr["PIGEONHOLEOPERATORID"].ToString() != "")
                {
                    dr.BeginEdit();
                    dr["PIGEONHOLEOPERATOR"] = opedao.FindOperatorNameByOperatorNO(dr["PIGEONHOLEOPERATORID"].ToString());
                    dr.EndEdit();
                }
            }
            // Returns the same DataSet it was given, with the six name columns added.
            return ds;
        }
        /// <summary>
        /// 查询所有未提交病历单
        /// </summary>
        /// <param name="type">科室病区类型</param>
        /// <param name="itemid">科室病区ID</param>
        /// <returns></returns>
        public DataSet FindAllNoSubmit(string type, string itemid)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO pad_dao = new EPatientPadRecordDAO(dataAccess);
                // Read-only pass-through: neither argument is checked here, so null or empty
                // values reach the DAO as given.
                return pad_dao.FindAllNoSubmit(type, itemid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        /// 查询未提交按姓名查询
        /// </summary>
        /// <param name="patientname"></param>
        /// <returns></returns>
        public DataSet FindNoSubmitByPatient(string patientname)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO pad_dao = new EPatientPadRecordDAO(dataAccess);
                // The patient name goes straight to the DAO, with no trimming or quote escaping in
                // this layer.
                return pad_dao.FindNoSubmitByPatient(patientname);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        /// 查询所有已提交病历单
        /// </summary>
        /// <param name="type">科室病区类型</param>
        /// <param name="itemid">科室病区ID</param>
        /// <returns></returns>
        public DataSet FindAllHasSubmit(string type, string itemid)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO pad_dao = new EPatientPadRecordDAO(dataAccess);
                // Same pass-through as FindAllNoSubmit, for records already submitted.
                return pad_dao.FindAllHasSubmit(type, itemid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        /// 查询已提交病历按姓名查询
        /// </summary>
        /// <param name="patientname"></param>
        /// <returns></returns>
        public DataSet FindHasSubmitByPatientName(string patientname)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO pad_dao = new EPatientPadRecordDAO(dataAccess);
                // The name goes to the DAO unchanged, as in FindNoSubmitByPatient.
                return pad_dao.FindHasSubmitByPatientName(patientname);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        /// 查询提交日期区间内所有提交病历单
        /// </summary>
        /// <param name="type">科室病区类型</param>
        /// <param name="itemid">科室病区ID</param>
        /// <returns></returns>
        public DataSet FindAllHasSubmit(string type, string itemid, DateTime start, DateTime end,string[] state)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO pad_dao = new EPatientPadRecordDAO(dataAccess);
                // The state codes, start and end are passed as given. An end earlier than start,
                // or an empty state array, is not rejected here.
                return pad_dao.FindAllHasSubmit(type, itemid, start,end, state);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        /// 模糊查询符合当前条件的病历
        /// </summary>
        /// <param name="type">查询类型</param>
        /// <param name="inputid">查询内容</param>
        /// <returns></returns>
        public DataSet SupperFindPadRecord(string type, string inputid)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO pad_dao = new EPatientPadRecordDAO(dataAccess);
                // Both type and inputid reach the DAO unchanged; how type picks the search field
                // is decided there.
                return pad_dao.SupperFindPadRecord(type, inputid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        /// 查询超期未提交病历
        /// </summary>
        /// <param name="inhosstat">时间来源（判断创建时间、入院时间等，是查询哪个时间的条件）</param>
        /// <param name="padtype">病历类型</param>
        /// <param name="times">超期时间</param>
        /// <param name="officeid">科室id</param>
        /// <returns></returns>
        public DataSet FindOverTime(string inhosstat, string padtype, int times, string officeid,DateTime startTime,DateTime endTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO pad_dao = new EPatientPadRecordDAO(dataAccess);
                // All six arguments pass through untouched. times goes to the DAO as a plain int,
                // with no range check here.
                return pad_dao.FindOverTime(inhosstat, padtype, times, officeid, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        /// 查询医生超期未提交病历
        /// </summary>
        /// <param name="docotrid">医生id</param>
        /// <returns></returns>
        public DataSet FindOverTimebyDoctor(string docotrid)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO pad_dao = new EPatientPadRecordDAO(dataAccess);
                // Read-only pass-through keyed by the doctor id.
                return pad_dao.FindOverTimebyDoctor(docotrid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        /// 提交所有的病历单
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <param name="inHosTimes">住院次数</param>
        /// <returns></returns>
        public int SubmitAllEPad(string inHosID, string inHosTimes, string padstate)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO pad_dao = new EPatientPadRecordDAO(dataAccess);
                // No SingleTransaction is created here, so the DAO's statements run without a
                // transaction begun by this method. The return value is the DAO's count.
                return pad_dao.SubmitAllEPad(inHosID, inHosTimes, padstate);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        /// 根据住院号和次数修改该次所有的病历锁定状态
        /// </summary>
        /// <param name="inhosID">住院号</param>
        /// <param name="inhosTimes">住院次数</param>
        /// <param name="isLock">锁定状态 0解锁 1锁定</param>
        /// <param name="lockDoctor">锁定医生</param>
        /// <param name="lockDate">锁定时间</param>
        /// <returns></returns>
        public int ChangeIsLockStatusByPadRecordNo(string inhosID, int inhosTimes, int isLock, string lockDoctor, DateTime lockDate)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            // The transaction object is created here but begun only after the read below, so the
            // lookup runs before the transaction starts.
            SingleTransaction tran = new SingleTransaction(dataAccess);
            try
            {
                EPatientPadRecordDAO pad_dao = new EPatientPadRecordDAO(dataAccess);
                // Finds every record of this stay; each record's PADRECORDNO then drives a
                // separate lock update.
                DataSet ds = pad_dao.FindPadRecordByInHosIDAndCurrentInHosMark(inhosID, inhosTimes);
                int i = 0;
                tran.Begin();
                // With no records, the loop does nothing and the method returns 0.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // i is overwritten on each pass, so the value returned is the count from the
                    // last record's update, not a total. Three records that each update one row
                    // return 1.
                    i = pad_dao.ChangeIsLockStatusByPadRecordNo(dr["PADRECORDNO"].ToString(), isLock, lockDoctor, lockDate);
                }
                // The per-record updates are committed together after the loop ends.
                tran.Commit();
                return i;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        /// 根据就诊号获取提交病历状态
        /// </summary>
        /// <param name="padRecordNo">病历单流水号</param>
        /// <returns>病历单锁定状态 </returns>
        public int GetIsLockByPadRecordNo(string padRecordNo)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO pad_dao = new EPatientPadRecordDAO(dataAccess);
                // Returns the DAO's lock value for the record as an int.
                return pad_dao.GetIsLockByPadRecordNo(padRecordNo);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        /// 根据病历流水号修改提交病历状态
        /// </summary>
        /// <param name="padRecordNo">病历单流水号</param>
        /// <param name="isLock">病历单锁定状态 值:1 锁定 值:0解锁</param>
        /// <param name="lockDoctor">锁定医生</param>
        /// <param name="lockDate">锁定时间</param>
        /// <returns>影响病历单行数</returns>
        public int ChangeIsLockStatusByPadRecordNo(string padRecordNo, int isLock, string lockDoctor, DateTime lockDate)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO pad_dao = new EPatientPadRecordDAO(dataAccess);
                // Single-record form: no transaction and no lookup. It updates one record directly
                // and returns the DAO's count; the stay-based overload calls this same DAO method
                // once per record.
                return pad_dao.ChangeIsLockStatusByPadRecordNo(padRecordNo, isLock, lockDoctor, lockDate);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
       /// <summary>
        /// 根据住院号和次数查询该次所有的病历单
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <param name="inHosTimes">住院次数</param>
        /// <returns></returns>
        public DataSet FindPadRecordByInHosIDAndCurrentInHosMark(string inHosID, int inHosTimes)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO pad_dao = new EPatientPadRecordDAO(dataAccess);
                // Takes the stay count as an int, unlike the string-based FindPatientPadRecord,
                // but follows the same merge steps.
                DataSet ds = pad_dao.FindPadRecordByInHosIDAndCurrentInHosMark(inHosID, inHosTimes);
                DataSet dsupgrad = pad_dao.FindUpgradePadRecordByInHosIDAndCurrentInHosMark(inHosID, inHosTimes);
                // As in FindPatientPadRecord, only the first upgrade row is merged.
                if (dsupgrad != null && dsupgrad.Tables[0].Rows.Count > 0)
                {
                    // When there are no regular rows, the upgrade schema is cloned so the imported
                    // row has a matching table.
                    if (ds == null || ds.Tables[0].Rows.Count <= 0)
                    {
                        ds = new DataSet();
                        ds = dsupgrad.Clone();
                    }
                    ds.Tables[0].ImportRow(dsupgrad.Tables[0].Rows[0]);
                }
                ds.AcceptChanges();
                DataView dv = ds.Tables[0].DefaultView;
                // Ascending PADTIME places the merged upgrade row by time among the regular rows.
                dv.Sort = "PADTIME Asc";
                DataSet ds1 = new DataSet();
                // The sorted view becomes a new table in a fresh DataSet, with its rows then
                // marked unchanged.
                ds1.Tables.Add(dv.ToTable());
                ds1.AcceptChanges();
                return ds1;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        /// 根据住院次数修改开始行索引和结束行索年 只修改超过传入的开始行索引的病历行表
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <param name="inHosTimes">住院次数</param>
        /// <param name="startLineIndex"></param>
        /// <param name="addLine"></param>
        /// <returns></returns>
        public int UpdateStarAndEndLineIndex(string inHosID, int inHosTimes, int startLineIndex, int addLine)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO pad_dao = new EPatientPadRecordDAO(dataAccess);
                // startLineIndex and addLine are handed over as given, without a transaction. A
                // negative addLine is not rejected here.
                return pad_dao.UpdateStarAndEndLineIndex(inHosID, inHosTimes, startLineIndex, addLine);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }

        }

        /// <summary>
        /// 根据病历单编号查询符合条件的病历单实体对象
        /// </summary>
        /// <param name="InHosId">住院号</param>
        /// <param name="Inhostimes">住院次数</param>
        /// <param name="PadNameID">病历单编号</param>
        /// <returns></returns>
        public DataSet FindPatientPadRecordByPadNameID(string InHosId, int Inhostimes, string PadNameID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO pad_dao = new EPatientPadRecordDAO(dataAccess);
                // Read-only pass-through; PadNameID is not checked or escaped in this layer.
                return pad_dao.FindPatientPadRecordByPadNameID(InHosId, Inhostimes, PadNameID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }

        /// <summary>
        /// 根据病历编号查询符合条件的病历单实体对象
        /// </summary>
        /// <param name="InHosId">住院号</param>
        /// <param name="Inhostimes">住院次数</param>
        /// <param name="MedrecID">病历编号</param>
        /// <returns></returns>
        public DataSet FindPatientPadRecordByMedrecID(string InHosId, int Inhostimes, string MedrecID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO pad_dao = new EPatientPadRecordDAO(dataAccess);
                // Read-only pass-through keyed by the stay and MedrecID.
                return pad_dao.FindPatientPadRecordByMedrecID(InHosId, Inhostimes, MedrecID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
       /// <summary>
        /// 根据病历单流水号修改开始行索引和结束行索年
        /// </summary>
        /// <param name="startLineIndex"></param>
        /// <param name="endLineIndex"></param>
        /// <param name="padRecordNo"></param>
        /// <returns></returns>
        public int UpdateStarAndEndLineIndexByPadRecordNo(int startLineIndex, int endLineIndex, string padRecordNo)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO pad_dao = new EPatientPadRecordDAO(dataAccess);
                // Sets both indexes for one record. endLineIndex is not compared with
                // startLineIndex here, so any pair reaches the DAO.
                return pad_dao.UpdateStarAndEndLineIndexByPadRecordNo(startLineIndex, endLineIndex, padRecordNo);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }

        }
       /// <summary>
        /// 根据病历类型查询符合条件的病历单实体对象
        /// </summary>
        /// <param name="InHosId">住院号</param>
        /// <param name="Inhostimes">住院次数</param>
        /// <param name="PadControlType">病历类型</param>
        /// <returns></returns>
        public DataSet FindPatientPadRecordByPadControlType(string InHosId, int Inhostimes, string PadControlType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();       //在此之前开始进行数据库操作
            dataAccess.Open();
            try
            {
                EPatientPadRecordDAO pad_dao = new EPatientPadRecordDAO(dataAccess);
                // Read-only pass-through keyed by the stay and PadControlType.
                return pad_dao.FindPatientPadRecordByPadControlType(InHosId, Inhostimes, PadControlType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();   //关闭数据库连接
            }
        }
        /// <summary>
        /// 转义查询条件中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlText(object value)
        {
            // Doubles each single quote so the value stays inside a quoted SQL literal: ab'c
            // becomes ab''c. Convert.ToString turns a null object into an empty string, so a null
            // value compares against empty text.
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
