/*
 * Creates exam and lab requests together with matching temporary orders, and passes updates,
 * deletes, state changes and lookups on requests to CheckListsDAO. Both insertEntity overloads
 * follow one path: CreateTermMedOrd or CreateTermMedOrdNoCheckOff builds one order per request
 * row, TempMedOrdRules inserts those orders through the same data access, a loop gives the
 * requests new serial numbers and links each one to its order, and then the request rows and
 * detail rows are inserted. The class holds no fields, so the connection and transaction are the
 * only state shared along that path, and both are local to one call. Failures come back as
 * LogonException wrapping the original error.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Doctor;
using EntityDAO.His.Doctor;
using EntityDAO.His.Common;

namespace BusinessRules.His.Doctor
{
    /// <summary>
    /// Business rules for exam and lab request lists; every public call opens its own data access,
    /// and writes run inside one transaction that is rolled back on any error.
    /// </summary>
    public class CheckListsRules
    {
        /// <summary>
        /// Nothing is set up here, so an instance can be created for each use and calls on it do
        /// not affect one another.
        /// </summary>
        public CheckListsRules()
        {
        }

        # region 系统自动生成的代码，请勿修改

        /// <summary>
        /// 增加一个实体
        /// </summary>
        /// <param name="entityData">实体</param>
        /// <returns>返回实体</returns>
        public DataSet insertEntity(DataSet entityData, DataSet entityDetailData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            //设置数据库的连接
            da.Open();
            //设置事务
            SingleTransaction trans = new SingleTransaction(da);
            // Begin runs before any write, so the temporary-order insert, the serial draws and
            // both DAO inserts all go through da while the transaction is open.
            trans.Begin();
            try
            {
                // ID keeps its value between loop passes, so rows after the first in a group reuse
                // the serial drawn for that group's first row.
                string ID = "";
                // Read once, so every request row saved in this call gets the same APPLYTIME.
                DateTime now = System.DateTime.Now;
                // Holds the incoming number of the previous row. Because it starts empty, the
                // first row with a non-empty number always draws a serial.
                string checklistnostr = "";
                //创建临嘱数据表
                TempMedOrdData tempMedOrdData = CreateTermMedOrd((CheckListsData)entityData);
                // Office and doctor for the temporary orders are taken from the first row only, so
                // all rows are assumed to share them; an empty table throws here and the
                // transaction is rolled back.
                DataRow dataRow = entityData.Tables[0].Rows[0];
                TempMedOrdRules ru = new TempMedOrdRules();
                // The temporary orders are inserted before the request rows, so their PARENTNO and
                // CHILDNO values can be copied onto the request rows below.
                ru.insertEntityTempMedOrd(tempMedOrdData, dataRow["APPLYOFFICEID"].ToString(), dataRow["APPLYDOCTORID"].ToString(), da);   //插入临嘱记录
                // Rows are walked sorted by CHECKLISTNO so that rows sharing a client-side number
                // are adjacent and receive one serial; for example, two lab items both marked
                // 0010000010 become one request with one new number.
                foreach (DataRow row in entityData.Tables[0].Select("","CHECKLISTNO"))     //比如一次选两种化验：白细胞和红细胞都是尿常规化验0010000010，不再自己生成自动号
                {
                    // A new serial is drawn only when the number changes from the previous row, so
                    // each distinct incoming number costs exactly one call to the serial
                    // generator.
                    if (checklistnostr != row["CHECKLISTNO"].ToString())
                    {
                        // This is saved before the request row is overwritten, so the next row is
                        // compared with the incoming number and not with the generated serial.
                        checklistnostr = row["CHECKLISTNO"].ToString();
                        // The serial is padded to ten characters, so a generated value of 57 is
                        // stored as 0000000057.
                        ID = MaxSerialNo.GetMaxSerialNo(da, "H_CHECKLISTS").PadLeft(10, '0');
                        // Detail rows still hold the old client-side number at this point and are
                        // matched against it before the request row itself is overwritten on the
                        // next step.
                        foreach (DataRow detailRow in entityDetailData.Tables[0].Rows)
                        {
                            // Detail rows are matched by string comparison. A detail row whose
                            // number matches no request row keeps the number it arrived with.
                            if (detailRow["CHECKLISTNO"].ToString() == row["CHECKLISTNO"].ToString())
                            {
                                // The detail row is changed in place in the caller's DataSet, so
                                // the caller also sees the new number.
                                detailRow["CHECKLISTNO"] = ID;
                            }
                        }
                    }
                    // With incoming numbers A, A, B the rows become S1, S1, S2, where S1 and S2
                    // are the two serials drawn.
                    row["CHECKLISTNO"] = ID;
                    row["APPLYTIME"] = now;

                    //保证在插入记录诊疗检验表之前，插入一条对应的临嘱记录
                    DataRow[] drs = ((DataSet)tempMedOrdData).Tables[0].Select("ITEMNO='" + row["CHECKITEMID"].ToString() + "'");
                    // Rows with no matching temporary order keep whatever order numbers they
                    // arrived with.
                    if (drs.Length > 0)
                    {
                        // If several request rows share a CHECKITEMID, each of them takes the
                        // numbers of the first match that Select returns.
                        row["MEDORDPARENTNO"] = drs[0]["PARENTNO"];
                        // The value is read after the temporary-order insert has run, so it is
                        // whatever that insert left in the order row. CreateTermMedOrd set it to
                        // -1.
                        row["MEDORDCHILDNO"] = drs[0]["CHILDNO"];
                    }
                }

                // Both DAOs are built on da, so their writes fall inside the transaction begun
                // above.
                CheckListsDAO dao = new CheckListsDAO(da);
                ChecklistsDetailDAO detailDao = new ChecklistsDetailDAO(da);
                // Request rows are written before detail rows, and both use the same connection so
                // they commit or roll back together with the temporary orders.
                dao.insertEntity(entityData);
                // The detail rows already carry the serials set in the loop, so they line up with
                // the request rows written just before.
                detailDao.insertEntity(entityDetailData);

                // Commit is reached only if both inserts succeed. Any exception before this point
                // skips it and goes to the rollback.
                trans.Commit();
                // The caller's own DataSet is returned, now holding the generated CHECKLISTNO,
                // APPLYTIME and order numbers.
                return entityData;
            }
            catch (Exception e)
            {
                // Undoes everything written through da since Begin, including serial draws made
                // through that connection.
                trans.Rollback();
                // Every failure is rethrown as LogonException with the original as the inner
                // exception, so callers see that type whatever actually failed.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                // Runs after either Commit or Rollback, so the connection is released on both
                // paths.
                da.Close();
            }
        }

        /// <summary>
        /// Same flow as the two-argument overload, but the temporary orders take the caller's
        /// isapplication flag instead of a fixed 0.
        /// </summary>
        public DataSet insertEntity(DataSet entityData, DataSet entityDetailData, int isapplication)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            //设置数据库的连接
            da.Open();
            //设置事务
            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();
            try
            {
                string ID = "";
                DateTime now = System.DateTime.Now;
                string checklistnostr = "";
                //创建临嘱数据表
                TempMedOrdData tempMedOrdData = CreateTermMedOrdNoCheckOff((CheckListsData)entityData, isapplication);
                // With an empty request table the order table comes back empty, and Rows[0] then
                // throws. The throw is caught, and the transaction is rolled back before anything
                // is saved.
                DataRow dataRow = entityData.Tables[0].Rows[0];
                TempMedOrdRules ru = new TempMedOrdRules();
                // The temporary orders are written first, because the loop below reads their
                // PARENTNO and CHILDNO values.
                ru.insertEntityTempMedOrd(tempMedOrdData, dataRow["APPLYOFFICEID"].ToString(), dataRow["APPLYDOCTORID"].ToString(), da);   //插入临嘱记录

                // Select returns an array fixed before the loop, so overwriting CHECKLISTNO inside
                // the loop does not change the order in which rows are visited.
                foreach (DataRow row in entityData.Tables[0].Select("", "CHECKLISTNO"))     //比如一次选两种化验：白细胞和红细胞都是尿常规化验0010000010，不再自己生成自动号
                {
                    // Incoming numbers 0010000010, 0010000010, 0010000020 draw two serials. If
                    // those are 57 and 58, the rows become 0000000057, 0000000057, 0000000058.
                    if (checklistnostr != row["CHECKLISTNO"].ToString())
                    {
                        checklistnostr = row["CHECKLISTNO"].ToString();
                        // PadLeft only adds characters, so a serial longer than ten characters is
                        // stored whole.
                        ID = MaxSerialNo.GetMaxSerialNo(da, "H_CHECKLISTS").PadLeft(10, '0');
                        foreach (DataRow detailRow in entityDetailData.Tables[0].Rows)
                        {
                            // The detail rows must be matched before the request row's number
                            // changes at the end of this pass, because only the incoming number
                            // links the two.
                            if (detailRow["CHECKLISTNO"].ToString() == row["CHECKLISTNO"].ToString())
                            {
                                detailRow["CHECKLISTNO"] = ID;
                            }
                        }
                    }
                    // A row whose CHECKLISTNO reads as an empty string equals checklistnostr's
                    // starting value, so it never draws a serial and takes the current ID, which
                    // is empty before the first draw.
                    row["CHECKLISTNO"] = ID;
                    row["APPLYTIME"] = now;

                    //保证在插入记录诊疗检验表之前，插入一条对应的临嘱记录
                    DataRow[] drs = ((DataSet)tempMedOrdData).Tables[0].Select("ITEMNO='" + row["CHECKITEMID"].ToString() + "'");
                    // Rows whose CHECKITEMID matches no built order keep the order numbers they
                    // arrived with.
                    if (drs.Length > 0)
                    {
                        row["MEDORDPARENTNO"] = drs[0]["PARENTNO"];
                        row["MEDORDCHILDNO"] = drs[0]["CHILDNO"];
                    }
                }

                // Both DAOs share da, so the request and detail inserts commit or roll back
                // together with the temporary orders.
                CheckListsDAO dao = new CheckListsDAO(da);
                ChecklistsDetailDAO detailDao = new ChecklistsDetailDAO(da);
                dao.insertEntity(entityData);
                // Detail rows are inserted after the request rows, as in the two-argument
                // overload.
                detailDao.insertEntity(entityDetailData);

                // Commit is reached only when every step above has succeeded.
                trans.Commit();
                return entityData;
            }
            catch (Exception e)
            {
                trans.Rollback();
                // The original exception is kept as the inner exception, so its details are still
                // available to the caller.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }
        /// <summary>
        /// Builds one temporary order per request row in CHECKLISTNO order; PARENTNO counts up from
        /// 0 in that order and CHILDNO is always -1.
        /// </summary>
        private TempMedOrdData CreateTermMedOrd(CheckListsData ckdata)
        {
            // Rows are only built in memory here. The caller inserts them, and the schema comes
            // from TempMedOrdData.
            TempMedOrdData tempdata = new TempMedOrdData();
            // i gives PARENTNO values 0, 1, 2 in sorted order. Numbering restarts at 0 on every
            // call.
            int i = 0;
            // j never changes, so every built order has CHILDNO -1.
            int j = -1;
            // All orders in one call share this start time, while AFFIRMTIME below is read again
            // for each row.
            DateTime starttime = System.DateTime.Now;
            // Rows are visited sorted by incoming CHECKLISTNO, so PARENTNO 0 goes to the row with
            // the lowest number.
            foreach (DataRow row in ((DataSet)ckdata).Tables[0].Select("", "CHECKLISTNO"))
            {
                DataRow newrow = ((DataSet)tempdata).Tables[0].NewRow();
                newrow["INHOSID"] = row["INHOSID"];
                newrow["CURRENTINHOSMARK"] = row["CURRENTINHOSMARK"];
                newrow["PARENTNO"] = i++;
                newrow["CHILDNO"] = j;
                newrow["DIAGNOSEID"] = row["DIAGNOSEID"];
                newrow["STARTTIME"] = starttime;
                newrow["MEDORDTYPE"] = "检查化验";
                // ITEMNO is the key the insert loop later uses to find this order for each request
                // row.
                newrow["ITEMNO"] = row["CHECKITEMID"];
                // An operator lookup runs for every row; an applying doctor with no match makes
                // Rows[0] throw and fails the whole insert.
                DataSet ds = new BusinessRules.His.Common.OperatorRules().FindUserIDByOperatorNO(row["APPLYDOCTORID"].ToString());
                // MEDORDDOCTORID holds the looked-up USERID, while OPERATORID below keeps the raw
                // APPLYDOCTORID.
                newrow["MEDORDDOCTORID"] = ds.Tables[0].Rows[0]["USERID"].ToString();
                newrow["CHILDREN"] = "否";
                newrow["OPERATORID"] = row["APPLYDOCTORID"];
                // Orders are created already affirmed, with AFFIRMANT taken from the same operator
                // lookup.
                newrow["ISAFFIRM"] = 1;
                newrow["AFFIRMANT"] = ds.Tables[0].Rows[0]["OPERATORNAME"].ToString();
                // AFFIRMTIME is stored as text in a 24-hour format, not as a DateTime value.
                newrow["AFFIRMTIME"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // ISAPPLICATION is fixed at 0 for orders created from an exam request.
                newrow["ISAPPLICATION"] = 0; //开检查申请单时必须为0
                // ISPRECEDENCE value "1" marks the order as urgent in NOTE; any other value leaves
                // NOTE empty.
                if (row["ISPRECEDENCE"].ToString() == "1")
                {
                    // Any ISPRECEDENCE other than the text "1", including DBNull, takes the else
                    // branch.
                    newrow["NOTE"] = "加急";
                }
                else
                {
                    newrow["NOTE"] = "";
                }
                newrow["EXECOFFICENAME"] = "";
                // The executing office id comes from the request's CHECKOFFICEID, while its name
                // is left empty.
                newrow["EXECOFFICEID"] = row["CHECKOFFICEID"];
                newrow["MEDUSAGE"] = "";
                newrow["MEDORD"] = row["CHECKITEM"];
                newrow["PERFORMFREQ"] = "";
                // FREQID and USAGEID hold the string -1, and TIMES is 1 for every order.
                newrow["FREQID"] = "-1";
                newrow["TIMES"] = 1;
                newrow["USAGEID"] = "-1";
                newrow["DOSEUNIT"] = row["UNIT"];
                // DOSECOUNT is 0 on every order, while AMOUNT below carries the request's
                // quantity.
                newrow["DOSECOUNT"] = 0;
                // Source column is spelled AMMOUNT; the same value fills both AMOUNT and
                // TOTALAMOUNT.
                newrow["AMOUNT"] = row["AMMOUNT"];
                newrow["TOTALAMOUNT"] = row["AMMOUNT"];
                newrow["UNITPRICE"] = row["UNITPRICE"];
                // PAYSUM copies TOTALMONEY as given and is not recomputed from AMOUNT and
                // UNITPRICE.
                newrow["PAYSUM"] = row["TOTALMONEY"];
                // OCCURDATE is set to DBNull explicitly, so the column does not take its default.
                newrow["OCCURDATE"] = DBNull.Value;
                newrow["EXECTIMES"] = 0;
                // OUTHOSMED is the string 0, while EXECTIMES above is the number 0.
                newrow["OUTHOSMED"] = "0";

                // PATIENTSDOCTORINFO is set only when CPSTATUS holds a non-empty value, otherwise
                // the column keeps its default.
                if (row["CPSTATUS"] != null && row["CPSTATUS"].ToString() != string.Empty)
                {
                    // A DBNull CPSTATUS also fails the check, because its ToString is empty, so
                    // only non-empty text is copied.
                    newrow["PATIENTSDOCTORINFO"] = row["CPSTATUS"];
                }
                ((DataSet)tempdata).Tables[0].Rows.Add(newrow);
            }
            // One Added row is returned per request row. An empty request table gives an empty
            // order table.
            return tempdata;
        }

        /// <summary>
        /// Same mapping as CreateTermMedOrd except that ISAPPLICATION comes from the caller.
        /// </summary>
        private TempMedOrdData CreateTermMedOrdNoCheckOff(CheckListsData ckdata, int isapplication)
        {
            // Built in memory like CreateTermMedOrd and inserted by the caller.
            TempMedOrdData tempdata = new TempMedOrdData();
            int i = 0;
            int j = -1;
            DateTime starttime = System.DateTime.Now;
            foreach (DataRow row in ((DataSet)ckdata).Tables[0].Select("", "CHECKLISTNO"))
            {
                DataRow newrow = ((DataSet)tempdata).Tables[0].NewRow();
                newrow["INHOSID"] = row["INHOSID"];
                newrow["CURRENTINHOSMARK"] = row["CURRENTINHOSMARK"];
                // PARENTNO counts from 0 in sorted order, as in CreateTermMedOrd.
                newrow["PARENTNO"] = i++;
                newrow["CHILDNO"] = j;
                newrow["DIAGNOSEID"] = row["DIAGNOSEID"];
                newrow["STARTTIME"] = starttime;
                newrow["MEDORDTYPE"] = "检查化验";
                newrow["ITEMNO"] = row["CHECKITEMID"];
                // A separate operator lookup runs for every row, even when rows share an applying
                // doctor. A doctor with no match makes Rows[0] throw.
                DataSet ds = new BusinessRules.His.Common.OperatorRules().FindUserIDByOperatorNO(row["APPLYDOCTORID"].ToString());
                newrow["MEDORDDOCTORID"] = ds.Tables[0].Rows[0]["USERID"].ToString();
                newrow["CHILDREN"] = "否";
                newrow["OPERATORID"] = row["APPLYDOCTORID"];
                newrow["ISAFFIRM"] = 1;
                newrow["AFFIRMANT"] = ds.Tables[0].Rows[0]["OPERATORNAME"].ToString();
                newrow["AFFIRMTIME"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // isapplication is written as given, with no range check.
                newrow["ISAPPLICATION"] = isapplication;
                if (row["ISPRECEDENCE"].ToString() == "1")
                {
                    // Only the text "1" in ISPRECEDENCE sets this note.
                    newrow["NOTE"] = "加急";
                }
                else
                {
                    newrow["NOTE"] = "";
                }
                newrow["EXECOFFICENAME"] = "";
                newrow["MEDUSAGE"] = "";
                newrow["MEDORD"] = row["CHECKITEM"];
                newrow["PERFORMFREQ"] = "";
                newrow["FREQID"] = "-1";
                newrow["TIMES"] = 1;
                newrow["USAGEID"] = "-1";
                newrow["DOSEUNIT"] = row["UNIT"];
                newrow["DOSECOUNT"] = 0;
                newrow["AMOUNT"] = row["AMMOUNT"];
                newrow["TOTALAMOUNT"] = row["AMMOUNT"];
                newrow["UNITPRICE"] = row["UNITPRICE"];
                newrow["PAYSUM"] = row["TOTALMONEY"];
                newrow["OCCURDATE"] = DBNull.Value;
                newrow["EXECTIMES"] = 0;
                // OUTHOSMED is the string 0, as in CreateTermMedOrd.
                newrow["OUTHOSMED"] = "0";

                // This is set later than in CreateTermMedOrd, but it ends up with the same column
                // value.
                newrow["EXECOFFICEID"] = row["CHECKOFFICEID"];
                if (row["CPSTATUS"] != null && row["CPSTATUS"].ToString() != string.Empty)
                {
                    // A DBNull CPSTATUS reads as empty and is skipped, as in CreateTermMedOrd.
                    newrow["PATIENTSDOCTORINFO"] = row["CPSTATUS"];
                }

                ((DataSet)tempdata).Tables[0].Rows.Add(newrow);
            }
            // Returned with one Added row per request row.
            return tempdata;
        }

        /// <summary>
        /// 修改一个实体
        /// </summary>
        /// <param name="entityData">实体</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            //设置数据库的连接
            da.Open();
            //设置事务
            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();
            try
            {
                CheckListsDAO dao = new CheckListsDAO(da);
                // The whole DataSet goes to the DAO. No serials are drawn and no temporary orders
                // are touched here, unlike insertEntity.
                dao.updateEntity(entityData);
                // Commit happens only after the DAO call returns without throwing.
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 删除一个实体
        /// </summary>
        /// <param name="entityData">实体</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            //设置数据库的连接
            da.Open();
            //设置事务
            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();
            try
            {
                CheckListsDAO dao = new CheckListsDAO(da);
                // This method makes no call for detail rows or temporary orders. It only passes
                // the request rows it is given.
                dao.deleteEntity(entityData);
                // A throw from the DAO skips Commit and reaches the rollback below.
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        public void updataState(string checklistno)
        {
            // An empty number is ignored and no connection is opened; a null number still reaches
            // the data layer.
            if (checklistno != "")
            {
                IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
                //设置数据库的连接
                da.Open();
                //设置事务
                SingleTransaction trans = new SingleTransaction(da);
                trans.Begin();
                try
                {
                    CheckListsDAO dao = new CheckListsDAO(da);
                    // Runs inside its own transaction, so a failure leaves the stored state
                    // unchanged.
                    dao.updataState(checklistno);
                    trans.Commit();
                }
                catch (Exception e)
                {
                    trans.Rollback();
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
                }
                finally
                {
                    da.Close();
                }
            }
        }

        /// <summary>
        /// Read-only lookup, so no transaction is started; the connection is closed even when the
        /// query throws.
        /// </summary>
        public string GetStateByChecklistno(string checklistno)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            //设置数据库的连接
            da.Open();
            try
            {
                CheckListsDAO dao = new CheckListsDAO(da);
                // The DAO's string is returned unchanged.
                return dao.GetStateByChecklistno(checklistno);
            }
            catch (Exception e)
            {
                // Read failures are wrapped like write failures, but there is nothing to roll
                // back.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 根据表的主键检索数据
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>返回实体</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            //设置数据库的连接
            da.Open();
            try
            {
                CheckListsDAO dao = new CheckListsDAO(da);
                // The key is passed as an object, so its type has to suit what the DAO expects.
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            //设置数据库的连接
            da.Open();
            try
            {
                CheckListsDAO dao = new CheckListsDAO(da);
                // The key list is forwarded unchanged to the DAO's ArrayList overload.
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        public DataSet FindByTypeOrID(string type, string id)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            //设置数据库的连接
            da.Open();
            try
            {
                CheckListsDAO dao = new CheckListsDAO(da);
                // Both arguments are forwarded as given, with no check that either is non-empty.
                return dao.FindByTypeOrID(type, id);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// The outer catch also wraps failures from creating or opening the connection, while
        /// exceptions from the query get wrapped twice.
        /// </summary>
        public DataSet FindAllByOperatorID(string id, DateTime startTime, DateTime endTime)
        {
            try
            {
                IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
                //设置数据库的连接
                da.Open();
                try
                {
                    CheckListsDAO dao = new CheckListsDAO(da);
                    // startTime and endTime are passed through without checking their order.
                    return dao.FindAllByOperatorID(id, startTime, endTime);
                }
                catch (Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
                }
                finally
                {
                    // Closes the connection before the outer catch sees any wrapped exception.
                    da.Close();
                }
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public DataSet FindAllByOfficeID(string id, DateTime startTime, DateTime endTime)
        {
            try
            {
                IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
                //设置数据库的连接
                da.Open();
                try
                {
                    CheckListsDAO dao = new CheckListsDAO(da);
                    // The office id and the time range are forwarded unchanged.
                    return dao.FindAllByOfficeID(id, startTime, endTime);
                }
                catch (Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
                }
                finally
                {
                    da.Close();
                }
            }
            catch (Exception e)
            {
                // Failures from CreateDataAccess or Open are wrapped only here, once.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public DataSet GetCheckNameByMedord(string medordID)
        {
            try
            {
                IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
                //设置数据库的连接
                da.Open();
                try
                {
                    CheckListsDAO dao = new CheckListsDAO(da);
                    // medordID is forwarded as given, and the same nested wrapping applies.
                    return dao.GetCheckNameByMedord(medordID);
                }
                catch (Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
                }
                finally
                {
                    da.Close();
                }
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public DataSet GetCheckItemByInhosid(string inhosid)
        {
            try
            {
                IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
                //设置数据库的连接
                da.Open();
                try
                {
                    CheckListsDAO dao = new CheckListsDAO(da);
                    // inhosid is forwarded as given.
                    return dao.GetCheckItemByInhosid(inhosid);
                }
                catch (Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
                }
                finally
                {
                    da.Close();
                }
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public DataSet GetTreeByInhosidAndCheckListNo(string inhosid, string checklistno)
        {
            try
            {
                IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
                //设置数据库的连接
                da.Open();
                try
                {
                    CheckListsDAO dao = new CheckListsDAO(da);
                    // Both keys are passed together in one DAO call.
                    return dao.GetTreeByInhosidAndCheckListNo(inhosid, checklistno);
                }
                catch (Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
                }
                finally
                {
                    da.Close();
                }
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public DataSet GetAllPatientInfoByInhosidAndCheckID(string checklistno)
        {
            try
            {
                IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
                //设置数据库的连接
                da.Open();
                try
                {
                    CheckListsDAO dao = new CheckListsDAO(da);
                    // Only the request number is passed, despite the method name.
                    return dao.GetAllPatientInfoByInhosidAndCheckID(checklistno);
                }
                catch (Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
                }
                finally
                {
                    da.Close();
                }
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public DataSet GetAllPatientInfoShowReport(string checklistno)
        {
            try
            {
                IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
                //设置数据库的连接
                da.Open();
                try
                {
                    CheckListsDAO dao = new CheckListsDAO(da);
                    // Same connection handling as GetAllPatientInfoByInhosidAndCheckID, with a
                    // different DAO query.
                    return dao.GetAllPatientInfoShowReport(checklistno);
                }
                catch (Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
                }
                finally
                {
                    da.Close();
                }
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public DataSet GetCheckListYiJiByNo(string checklistno)
        {
            try
            {
                IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
                //设置数据库的连接
                da.Open();
                try
                {
                    CheckListsDAO dao = new CheckListsDAO(da);
                    // The request number is forwarded unchanged.
                    return dao.GetCheckListYiJiByNo(checklistno);
                }
                catch (Exception e)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
                }
                finally
                {
                    da.Close();
                }
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Commit and Rollback are called here without Begin, unlike the insert, update and delete
        /// methods.
        /// </summary>
        public int UpdateApplyState(string inhosid, string currentmark, string parentno, string childno)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            //设置数据库的连接
            da.Open();
            // The transaction object is created here, but Begin is not called.
            SingleTransaction trans = new SingleTransaction(da);
            try
            {
                CheckListsDAO dao = new CheckListsDAO(da);
                // The DAO's return value is passed back to the caller unchanged after Commit.
                int ret = dao.UpdateApplyState(inhosid, currentmark, parentno, childno);
                trans.Commit();
                return ret;
            }
            catch (Exception e)
            {
                // Rollback runs on any failure, on the same transaction object as Commit.
                trans.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// Query that still goes through a transaction object, committing after the read.
        /// </summary>
        public DataSet FindSomeInfoCheck(string inhosid, string selectTime)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            //设置数据库的连接
            da.Open();
            // As in UpdateApplyState, the transaction object is created without Begin.
            SingleTransaction trans = new SingleTransaction(da);
            try
            {
                CheckListsDAO dao = new CheckListsDAO(da);
                // Commit is called only after the read has returned its DataSet.
                DataSet ret = dao.FindSomeInfoCheck(inhosid, selectTime);
                trans.Commit();
                return ret;
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }
    }
}
