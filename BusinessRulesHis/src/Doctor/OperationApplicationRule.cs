/*
 * Provides the business-layer entry points for surgery applications; the class holds no fields.
 * Every query and update method gets a data access object from DataAccessFactory.instance, opens
 * it, builds an OperationApplicationDAO on it, delegates the call, and closes the access in a
 * finally block. The DataSet insert, update and delete methods, the three updateEntity variants
 * near the end, InsertInfoOperTempTable and GetOperationApplicationMaxno run inside a
 * SingleTransaction that commits at the end of the try and rolls back on any exception. The
 * single-value updates and DeleteByPrimaryKey run without one. Errors are rethrown with the
 * original message and the original exception as inner, wrapped in LogonException in most methods
 * and in plain Exception in others. InsertInfoOperTempTable first builds and inserts a temporary
 * medical order through CreateTermMedOrd and TempMedOrdRules, then copies that order's PARENTNO
 * and CHILDNO onto the application before inserting the application.
 */
using System;
using System.Data;
using System.Collections;

using EntityDAO.His.Common;
using EntityDAO.His.Doctor;
using Sylatro.Data;
using EntityData.His.Doctor;
using BusinessRules.His.Common;
using Sylatro.Framework.Common;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Doctor
{
    /// <summary>
    /// 手术申请规则类
    /// </summary>
    public class OperationApplicationRule
    {
        /// <summary>
        /// The class holds no fields, so the constructor has nothing to set up and an instance
        /// carries no state from one call to the next.
        /// </summary>
        public OperationApplicationRule()
        {

        }

        #region 增 删 改

        /// <summary>
        /// 插入数据集
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // Inserts the rows of the first table in one transaction, first filling OPERATIONNO
            // when the format setting asks for it. The serial-number lookups and the DAO insert
            // are both given this same dataAccess, the one the transaction is begun on.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            // Open and Begin run before the try, so an exception from either reaches the caller as
            // thrown, not wrapped in LogonException.
            trans.Begin();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                // Only Tables[0] is looked at. An empty table skips the loop, so the format
                // setting is never checked and the DAO insert still runs with no rows.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // The setting is read and trimmed again for each row and compared as text, so
                    // " 1 " counts as "1". Format "1" generates the number here, format "2" leaves
                    // OPERATIONNO as the caller supplied it, and any other value aborts the whole
                    // insert.
                    if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["手术申请申请单格式"].DefaultValue.Trim() == "1")
                    {
                        dr.BeginEdit();
                        // Each row gets its own GetMaxSerialNo call for O_OPERATIONAPPLICATION,
                        // left-padded with '0' to ten characters. A serial of "123" becomes
                        // "0000000123"; a result of ten or more characters is kept as it is, since
                        // PadLeft never truncates.
                        dr["OPERATIONNO"] = MaxSerialNo.GetMaxSerialNo(dataAccess, "O_OPERATIONAPPLICATION").PadLeft(10, '0');
                        dr.EndEdit();
                    }
                    else if (Sylatro.Framework.Common.SystemInfo.SystemConfigs["手术申请申请单格式"].DefaultValue.Trim() == "2")
                    {
                        // continue only ends this row's pass through the loop body; rows under
                        // format "2" are still handed to the DAO insert below.
                        continue;
                    }
                    else
                    {
                        // Thrown inside the try, so the catch below rolls back and rethrows a new
                        // LogonException with this same message, keeping this one as its inner
                        // exception.
                        throw new LogonException("请正确配置医护站系统下[手术申请申请单格式]配置的默认值!");
                    }
                }

                // The DAO insert runs once, after every row has passed the format check, so a
                // configuration error is raised before the insert is attempted.
                dao.insertEntity(entityData);

                // Commit sits inside the try, so a failing commit also leads to Rollback and a
                // wrapped LogonException.
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Rollback acts on the database work only; OPERATIONNO values already written into
                // the DataRows stay in the caller's DataSet after a failure.
                trans.Rollback();
                // The original exception becomes InnerException, so its stack trace survives while
                // callers see its message on the LogonException.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs after either Commit or Rollback, on success and on failure alike.
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 更新数据集
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            // Same transaction pattern as insertEntity but without any row preparation: the DAO
            // decides how the rows are written, and everything it does on this dataAccess commits
            // or rolls back together.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                dao.updateEntity(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                // Any exception from the DAO or from Commit lands here; the transaction is rolled
                // back before the wrapped exception leaves the method.
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 删除数据集
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            // Deletes through the DAO using the rows of entityData inside its own transaction;
            // unlike DeleteByPrimaryKey, a failure here is followed by Rollback.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();

            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);
                dao.deleteEntity(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        #endregion

        #region 查

        /// <summary>
        ///  根据主键查实体数据集
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Read-only lookups like this one begin no transaction. The DataSet is obtained inside
            // the try, and the finally closes the access after the return value has been computed
            // and before control reaches the caller.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                // Any DAO error is rewrapped as LogonException with the original kept as inner
                // exception.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据主键查实体数据集
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // Overload for keys given as an ArrayList, forwarded unchanged to the DAO's matching
            // overload. Overloads are picked at compile time, so an ArrayList held in an object
            // variable goes to the object overload above instead.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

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

        /// <summary>
        /// 查询所有手术室
        /// </summary>
        public DataSet FindAllOperationRoom()
        {
            // Returns the DAO's room list as it comes; nothing is filtered or cached at this
            // layer, so every call creates and opens a new data access object.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);
                return dao.FindAllOperationRoom();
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
        /// 查询所有的手术信息
        /// </summary>
        public DataSet FindAll()
        {
            // Unfiltered lookup passed straight through; the size of the result depends only on
            // what the DAO returns.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);
                return dao.FindAll();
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
        ///  根据主键删除实体数据集
        /// </summary>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            // Runs without a SingleTransaction, so the DAO's delete is not enclosed in a Begin and
            // Commit here, and nothing is returned to show how many rows it removed.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                dao.DeleteByPrimaryKey(strKeyValue);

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
        /// Produces the next operation number for O_OPERATIONAPPLICATION on its own data access
        /// object and its own SingleTransaction, using the same ten-character zero padding as
        /// insertEntity, for example "45" becoming "0000000045".
        /// </summary>
        public string GetOperationApplicationMaxno()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                string operationNo = MaxSerialNo.GetMaxSerialNo(dataAccess, "O_OPERATIONAPPLICATION").PadLeft(10, '0');
                // Commit comes before the return, so the number is committed on this method's own
                // transaction by the time the caller receives it.
                trans.Commit();
                return operationNo;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据科室ID查手术申请,mark为区分
        /// </summary>
        public DataSet FindApplication(string Officeid, int mark)
        {
            // Both arguments go to the DAO unchanged; how mark shapes the result is decided there,
            // not here.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                return dao.FindApplication(Officeid, mark);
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
        /// 查询手术申请表
        /// </summary>
        public DataSet FindApplication(string Officeid, string OPERATIONSPACE, string inhosid, DateTime statetime, DateTime endtime, int isexa)
        {
            // Six-argument form with an OPERATIONSPACE filter between Officeid and inhosid; a call
            // with five arguments resolves to the overload below, which has none. Every value,
            // isexa included, is forwarded unchanged.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                return dao.FindApplication(Officeid, OPERATIONSPACE, inhosid, statetime, endtime, isexa);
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
        /// 查询手术申请表
        /// </summary>
        public DataSet FindApplication(string Officeid, string inhosid, DateTime statetime, DateTime endtime, int isexa)
        {
            // statetime and endtime reach the DAO without any range check here, so a start later
            // than the end is passed on as given.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                return dao.FindApplication(Officeid, inhosid, statetime, endtime, isexa);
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
        /// 修改手术信息的本科室审核表，本科室审核表和审核人，院内手术执行状态和审核时间
        /// </summary>
        /// <param name="OPERATIONNO">医嘱流水号</param>
        /// <param name="EXAMERID">本科室室的审核人</param>
        /// <param name="EXAMIDEA">本科室室审核的意见</param>
        /// <param name="EXAMTIME">本科室室审核的时间</param>
        /// <param name="EXAMSTATE">审查状态</param>
        public int UpdateAppStatus(string OPERATIONNO, string EXAMERID, string EXAMIDEA, DateTime EXAMTIME, int EXAMSTATE)
        {
            // Records the department review in one DAO call without a SingleTransaction. The int
            // result is the DAO's return value handed back unchanged, so it is the only sign the
            // caller gets of what the update did.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                return dao.UpdateAppStatus(OPERATIONNO, EXAMERID, EXAMIDEA, EXAMTIME, EXAMSTATE);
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
        ///  修改手术状态,科室审批时用到
        /// </summary>
        /// <param name="OPERATIONNO">手术的编号</param>
        /// <param name="STATE">科室审批的状态</param>
        public int UpdateStatus(string OPERATIONNO, int STATE)
        {
            // Single state change, also without a transaction; OPERATIONNO and STATE reach the DAO
            // as given and its int result is returned.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                return dao.UpdateStatus(OPERATIONNO, STATE);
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
        /// 查询是否生成执行单
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="operationid">手术编号</param>
        public DataSet FindIsExecMed(string inhosid, string operationid)
        {
            // This method and most of those below it wrap failures in plain Exception rather than
            // LogonException, so a caller that catches only LogonException will not catch errors
            // from them.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                return dao.FindIsExecMed(inhosid, operationid);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// ObjectDataSource绑定的方法(手术申请,存储过程)
        /// </summary>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <returns>手术申请</returns>
        public DataSet FindOperationApplicationByTime(DateTime StartTime, DateTime EndTime, string opeartionOffice)
        {
            // Three-argument form; the four-argument overload below adds space between EndTime and
            // opeartionOffice. Each goes to the DAO overload with the same arguments.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                return dao.FindOperationApplicationByTime(StartTime, EndTime, opeartionOffice);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Lookup by office forwarded to the DAO; like its neighbours it wraps errors in plain
        /// Exception.
        /// </summary>
        public DataSet FindOperationSpace(string office)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                return dao.FindOperationSpace(office);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Same as the three-argument FindOperationApplicationByTime with space forwarded as well;
        /// no value is checked or trimmed here.
        /// </summary>
        public DataSet FindOperationApplicationByTime(DateTime StartTime, DateTime EndTime, string space, string opeartionOffice)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                return dao.FindOperationApplicationByTime(StartTime, EndTime, space, opeartionOffice);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Doctor-arrangement lookup that also passes opeartionOffice; the two-argument overload
        /// below calls the DAO without an office.
        /// </summary>
        public DataSet FindOperationDoctorArrangeByTime(DateTime StartTime, DateTime EndTime, string opeartionOffice)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                return dao.FindOperationDoctorArrangeByTime(StartTime, EndTime, opeartionOffice);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        ///  ObjectDataSource绑定的方法(医生工作站的手术排班的手术列表)
        /// </summary>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <returns>手术列表</returns>
        public DataSet FindOperationDoctorArrangeByTime(DateTime StartTime, DateTime EndTime)
        {
            // Only the time range is passed on, so this form is not restricted by office at this
            // layer.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                return dao.FindOperationDoctorArrangeByTime(StartTime, EndTime);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据病人住院号查找病人的手术信息
        /// </summary>
        /// <param name="Inhosid">病人住院号</param>
        public DataSet FindOperationInfobyInhosID(string Inhosid, DateTime startTime, DateTime endTime, string wen, int a, int i)
        {
            // wen, a and i are forwarded to the DAO in this order without checks, alongside
            // Inhosid and the time range.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                return dao.FindOperationInfobyInhosID(Inhosid, startTime, endTime, wen, a, i);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        ///  ObjectDataSource绑定的方法(按科室查询手术申请单的手术申请)
        /// </summary>
        /// <param name="officeid">科室</param>
        /// <param name="starttime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        /// <returns>手术列表</returns>
        public DataSet FindOperationInfobyOfficeID(string officeid, DateTime starttime, DateTime endtime, string wen, int a, int j)
        {
            // Same shape as FindOperationInfobyInhosID with officeid in place of the inpatient ID
            // and j as the last argument.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                return dao.FindOperationInfobyOfficeID(officeid, starttime, endtime, wen, a, j);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        ///ObjectDataSource绑定的方法(主治医生工作站的手术申请单的手术申请)
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>手术列表</returns>
        public DataSet FindAllOperationInfo(DateTime startTime, DateTime endTime, string wen, int a, int j)
        {
            // No patient or office value is passed here: only the time range and wen, a and j
            // reach the DAO.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                return dao.FindAllOperationInfo(startTime, endTime, wen, a, j);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 医生工作站-手术申请-手术排班的患者信息组建
        /// </summary>
        /// <param name="inhosid">住院号</param>
        public DataSet FindInhosPatientInfo(string inhosid)
        {
            // One-argument form; the overload below adds FIRSTOPERATIONID. Both wrap errors in
            // plain Exception.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                return dao.FindInhosPatientInfo(inhosid);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 医生工作站-手术申请-手术申请的患者信息组建
        /// </summary>
        /// <param name="inhosid">住院号</param>
        public DataSet FindInhosPatientInfo(string inhosid, string FIRSTOPERATIONID)
        {
            // inhosid and FIRSTOPERATIONID are forwarded as given to the DAO's two-argument
            // overload.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                return dao.FindInhosPatientInfo(inhosid, FIRSTOPERATIONID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 手术申请生成临时医嘱
        /// </summary>
        /// <param name="dsOper">手术申请数据集</param>
        public void InsertInfoOperTempTable(DataSet dsOper)
        {
            // Creates the surgery's temporary medical order and the surgery application together:
            // the order is built and inserted first, its PARENTNO and CHILDNO are copied onto the
            // application's first row, and the application is inserted last, all under the
            // SingleTransaction begun on this dataAccess.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                //加医嘱
                TempMedOrdData dsMedOrd = CreateTermMedOrd((OperationApplicationData)dsOper);  //创建医嘱

                // The cast above throws InvalidCastException unless dsOper is an
                // OperationApplicationData, and both here and in CreateTermMedOrd only row 0 is
                // used, so an empty table makes Rows[0] throw; in each case the catch rolls back
                // and wraps the error.
                DataRow dr = dsOper.Tables[0].Rows[0];
                TempMedOrdRules rule = new TempMedOrdRules();
                // OFFICEID and PROPOSERID are read as text from the application row and passed
                // along with this method's dataAccess, the one trans was begun on.
                rule.insertEntityTempMedOrd(dsMedOrd, dr["OFFICEID"].ToString(), dr["PROPOSERID"].ToString(), dataAccess);

                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);
                dsOper.BeginInit();

                // OPERATIONNO is always generated here, whatever the format setting that
                // insertEntity checks. GetOperationApplicationMaxno creates, opens and commits its
                // own data access object and SingleTransaction, separate from trans, so a Rollback
                // of trans is not applied through that object.
                dsOper.Tables[0].Rows[0]["OPERATIONNO"] = this.GetOperationApplicationMaxno();
                // PARENTNO and CHILDNO are read from dsMedOrd after insertEntityTempMedOrd has
                // run, so the application receives whatever that row holds at this point.
                dsOper.Tables[0].Rows[0]["PARENTNO"] = dsMedOrd.Tables[0].Rows[0]["PARENTNO"].ToString();
                dsOper.Tables[0].Rows[0]["CHILDNO"] = dsMedOrd.Tables[0].Rows[0]["CHILDNO"].ToString();
                dsOper.EndInit();

                // The application is inserted only after the order and its keys are in place, and
                // both writes go through the same dataAccess inside trans.
                dao.insertEntity(dsOper);

                trans.Commit();

            }
            catch (Exception ex)
            {
                // Rollback covers the database work of this transaction; the values already copied
                // into dsOper row 0 stay in the caller's DataSet.
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Builds a TempMedOrdData row for the surgery from row 0 of the application. It makes its
        /// own lookup too: OperatorRules.FindUserIdByOperatorId maps PROPOSERID to a USERID and the
        /// first returned row is used, so no match makes Rows[0] throw and the caller's transaction
        /// is rolled back.
        /// </summary>
        private TempMedOrdData CreateTermMedOrd(OperationApplicationData operEntity)
        {
            TempMedOrdData enMedOrd = new TempMedOrdData();
            // dtNow fills STARTTIME, while AFFIRMTIME below reads the clock again, so the two can
            // differ by the time spent in between.
            DateTime dtNow = System.DateTime.Now;
            string operatorId = operEntity.Tables[0].Rows[0]["PROPOSERID"].ToString();
            OperatorRules oper = new OperatorRules();
            DataSet opData = oper.FindUserIdByOperatorId(operatorId);
            // USERID from the first row of the lookup becomes MEDORDDOCTORID, while OPERATORID
            // keeps the raw PROPOSERID, so the two columns hold IDs of different kinds.
            string userId = opData.Tables[0].Rows[0]["USERID"].ToString();


            DataRow operRow = operEntity.Tables[0].Rows[0];

            // NewRow gives a row with the table's schema that is not yet part of the table; it is
            // added only at Rows.Add, after all columns are set.
            DataRow row = enMedOrd.Tables[0].NewRow();
            row["INHOSID"] = operRow["INHOSID"].ToString();
            row["CURRENTINHOSMARK"] = operRow["CURRENTINHOSMARK"].ToString();
            // Both keys start at 1 here; InsertInfoOperTempTable reads these two columns back
            // after the order has been inserted.
            row["PARENTNO"] = 1;
            row["CHILDNO"] = 1;
            row["DIAGNOSEID"] = operRow["DIAGNOSEID"].ToString();
            row["STARTTIME"] = dtNow;
            row["MEDORDTYPE"] = "手术医嘱";
            row["ITEMNO"] = "";
            row["MEDORDDOCTORID"] = userId;   //护士站为医生录入的手术医嘱需要设置正确的医生ID
            row["CHILDREN"] = "否";
            row["OPERATORID"] = operatorId;   //护士站为医生录入的手术医嘱需要设置正确的操作员ID

            row["ISAFFIRM"] = 1;  //为1即自动确认
            // The confirming person is the attending doctor from the application, not the
            // proposer, and the confirmation time is stored as text in the form yyyy-MM-dd
            // HH:mm:ss.
            row["AFFIRMANT"] = operRow["ATTENDINGDOCTORID"].ToString();
            row["AFFIRMTIME"] = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            row["ISAPPLICATION"] = 1;
            row["NOTE"] = "";
            row["EXECOFFICENAME"] = "";
            row["EXECOFFICEID"] = -1;  //手术室id
            row["PERFORMFREQ"] = "";
            row["MEDUSAGE"] = "" ;
            row["USAGEID"] = -1;
         
            // OPERATIONEDTIME goes through ToString and back through Convert.ToDateTime with the
            // current culture, so a DBNull value becomes an empty string and throws
            // FormatException. The text is that time as yyyy年MM月dd日HH时, then 在, NARCOSISTYPE, 下
            // and FIRSTOPERATIONNAME: with "A" and "B" it ends in 在A下B.
            string strMedOrd = Convert.ToDateTime(operRow["OPERATIONEDTIME"].ToString()).ToString("yyyy年MM月dd日HH时") + "在" + operRow["NARCOSISTYPE"].ToString() + "下" + operRow["FIRSTOPERATIONNAME"].ToString();
            row["MEDORD"] = strMedOrd;
            row["PERFORMFREQ"] = "";
            row["FREQID"] = -1;
            row["TIMES"] = 1;
            row["DOSEUNIT"] = "";
            // DOSECOUNT and OCCURDATE are set to DBNull.Value, leaving them empty rather than
            // zero.
            row["DOSECOUNT"] = DBNull.Value;
            row["AMOUNT"] = 1;
            row["TOTALAMOUNT"] = 0;
            row["UNITPRICE"] = 0;
            row["PAYSUM"] = 0;
            row["OCCURDATE"] = DBNull.Value;
            row["EXECTIMES"] = 0;
            row["OUTHOSMED"] = "0";
            // OPERATIONID and NARID are copied as text from FIRSTOPERATIONID and NARCOSISTYPEID,
            // tying the order to the application's first operation.
            row["OPERATIONID"] = operRow["FIRSTOPERATIONID"].ToString();
            row["NARID"] = operRow["NARCOSISTYPEID"].ToString();

            // Rows.Add runs last, once every column has been filled in.
            enMedOrd.Tables[0].Rows.Add(row);

            return enMedOrd;
        }

        /// <summary>
        /// 医生工作站-医嘱录入(LIS.CS)调用
        /// 更新DOCTORIDEA(医生的意见'13对应他=1')
        /// </summary>
        /// <param name="Inhosid">Inhosid</param>
        /// <param name="CurrentInhosmark">CurrentInhosmark</param>
        /// <param name="ParentNo">ParentNo</param>
        /// <param name="ChildNo">除手术医嘱外为空</param>
        public int UpdateExamSate(string Inhosid, string CurrentInhosmark, string ParentNo, string ChildNo)
        {
            // The outer try also covers CreateDataAccess and Open, so failures there are wrapped
            // too. A DAO failure is wrapped twice: the caller gets a plain Exception whose
            // InnerException is the LogonException, whose InnerException is the original error,
            // all with the same message.
            try
            {
                IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
                dataAccess.Open();
                try
                {
                    OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                    return dao.UpdateExamSate(Inhosid, CurrentInhosmark, ParentNo, ChildNo);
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
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 医生工作站的手术记录中用到的根据手术编号查询手术申请信息
        /// </summary>
        /// <param name="OperationNO">手术编号</param>
        /// <returns>手术的信息</returns>
        public DataSet GetOperInfoByOperNO(string OperationNO)
        {
            // OperationNO is forwarded without trimming or padding, and errors are wrapped in
            // plain Exception.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                return dao.GetOperInfoByOperNO(OperationNO);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 医生工作站-手术记录的患者信息组建
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="PARENTNO">医嘱外键</param>
        public DataSet FindInhosPatientInfoByPARENTNO(string inhosid, string PARENTNO)
        {            
            // Keys the patient lookup on PARENTNO, the column InsertInfoOperTempTable copies from
            // the created medical order onto the application.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                return dao.FindInhosPatientInfoByPARENTNO(inhosid,PARENTNO);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 查询是否生成执行单-PARENTNO  
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="PARENTNO">医嘱外键(手术医嘱费用的医嘱外键)</param>
        public DataSet FindIsExecMedPARENTNO(string inhosid, string PARENTNO)
        {
            // Counterpart of FindIsExecMed keyed on PARENTNO instead of an operation ID; errors
            // are wrapped in plain Exception.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                return dao.FindIsExecMedPARENTNO(inhosid, PARENTNO);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Writes level1 to level3, the time range and state for one operationno in a single DAO
        /// call without a SingleTransaction, returning the DAO's int result.
        /// </summary>
        public int UpdateOperation(String level1, String level2, String level3, DateTime starttime, DateTime endtime,
            string operationno, int state)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                return dao.UpdateOperation(level1, level2, level3, starttime, endtime, operationno, state);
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
        /// One-argument form; the overload further down also takes currentinhosmark as an int.
        /// Errors are wrapped in LogonException.
        /// </summary>
        public DataSet SelectOperationState(string inhosid)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                return dao.SelectOperationState(inhosid);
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
        /// 确定手术级别
        /// </summary>
        /// <param name="codeID">手术级别ID</param>
        public DataSet SelectOperLevel(string codeID)
        {
            // codeID is passed to the DAO as a string, unchanged.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);
                return dao.SelectOperLevel(codeID);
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
        /// 查询手术申请状态
        /// </summary>
        /// <param name="operationNo">手术编号</param>
        public System.Int32 FindOperationState(string operationNo)
        {

            // Returns the DAO's Int32 directly; failures surface as LogonException, not as a
            // special return value from this layer.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);
                return dao.FindOperationState(operationNo);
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
        /// 根据时间和手术科室查询出科室当时的手术量
        /// </summary>
        public DataSet FindWorkloadByTimeAndOffice(string startTime, string endTime)
        {
            // The workload queries take startTime and endTime as strings, not DateTime, and pass
            // them on without parsing, so their format must match what the DAO expects; nothing
            // here checks that the start precedes the end.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);
                return dao.FindWorkloadByTimeAndOffice(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        /// <summary>
        /// 根据上一个查询得到的手术科室再查询工作量
        /// </summary>
        public DataSet FindWorkloadByTimeAndFirstAss(string startTime, string endTime)
        {
            // The workload methods from here on come in pairs: a two-argument form and a
            // three-argument form adding name, each forwarding to the DAO overload with the same
            // arguments and closing the access in a one-line finally.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);
                return dao.FindWorkloadByTimeAndFirstAss(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        /// <summary>
        /// name is forwarded without trimming; how it narrows the result is decided by the DAO.
        /// </summary>
        public DataSet FindWorkloadByTimeAndFirstAss(string startTime, string endTime, string name)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);
                return dao.FindWorkloadByTimeAndFirstAss(startTime, endTime,name);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        /// <summary>
        /// 根据上一个查询得到的手术科室再查询工作量,手术室二助
        /// </summary>
        public DataSet FindWorkloadByTimeAndSecoundAss(string startTime, string endTime)
        {
            // Same pass-through shape as FindWorkloadByTimeAndFirstAss, calling the DAO's
            // FindWorkloadByTimeAndSecoundAss.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);
                return dao.FindWorkloadByTimeAndSecoundAss(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        /// <summary>
        /// 根据上一个查询得到的手术科室再查询工作量,手术室二助
        /// </summary>
        public DataSet FindWorkloadByTimeAndSecoundAss(string startTime, string endTime, string name)
        {
            // Three-argument form of FindWorkloadByTimeAndSecoundAss; name goes to the DAO as
            // given.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);
                return dao.FindWorkloadByTimeAndSecoundAss(startTime, endTime, name);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        /// <summary>
        /// 根据上一个查询得到的手术科室再查询工作量
        /// </summary>
        public DataSet FindWorkloadByTimeAndFirstCir(string startTime, string endTime)
        {
            // Two-argument form of FindWorkloadByTimeAndFirstCir; the time strings are forwarded
            // unparsed.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);
                return dao.FindWorkloadByTimeAndFirstCir(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }


        /// <summary>
        /// 根据上一个查询得到的手术科室再查询工作量
        /// </summary>
        public DataSet FindWorkloadByTimeAndFirstCir(string startTime, string endTime, string name)
        {
            // Adds name to FindWorkloadByTimeAndFirstCir; errors are wrapped in LogonException
            // like the rest of the workload family.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);
                return dao.FindWorkloadByTimeAndFirstCir(startTime, endTime, name);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        /// <summary>
        /// 根据上一个查询得到的手术科室再查询工作量,手术室二巡
        /// </summary>
        public DataSet FindWorkloadByTimeAndSecoundCir(string startTime, string endTime)
        {
            // Two-argument form of FindWorkloadByTimeAndSecoundCir, forwarded unchanged.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);
                return dao.FindWorkloadByTimeAndSecoundCir(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }


        /// <summary>
        /// 根据上一个查询得到的手术科室再查询工作量,手术室二巡
        /// </summary>
        public DataSet FindWorkloadByTimeAndSecoundCir(string startTime, string endTime, string name)
        {
            // Three-argument form of FindWorkloadByTimeAndSecoundCir; name is passed through
            // without checks.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);
                return dao.FindWorkloadByTimeAndSecoundCir(startTime, endTime, name);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        /// <summary>
        /// 根据上一个查询得到的手术科室再查询工作量
        /// </summary>
        public DataSet FindWorkloadByTimeAndFirstNar(string startTime, string endTime)
        {
            // Two-argument form of FindWorkloadByTimeAndFirstNar, with the same string time range
            // as the other workload queries.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);
                return dao.FindWorkloadByTimeAndFirstNar(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        /// <summary>
        /// 根据上一个查询得到的手术科室再查询工作量
        /// </summary>
        public DataSet FindWorkloadByTimeAndFirstNar(string startTime, string endTime, string name)
        {
            // Adds name to FindWorkloadByTimeAndFirstNar; the DAO overload with three strings is
            // called.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);
                return dao.FindWorkloadByTimeAndFirstNar(startTime, endTime, name);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        /// <summary>
        /// 根据上一个查询得到的手术科室再查询工作量
        /// </summary>
        public DataSet FindWorkloadByTimeAndSecoundNar(string startTime, string endTime)
        {
            // Two-argument form of FindWorkloadByTimeAndSecoundNar, forwarded unchanged.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);
                return dao.FindWorkloadByTimeAndSecoundNar(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        /// <summary>
        /// 根据上一个查询得到的手术科室再查询工作量
        /// </summary>
        public DataSet FindWorkloadByTimeAndSecoundNar(string startTime, string endTime, string name)
        {
            // Three-argument form of FindWorkloadByTimeAndSecoundNar; no value is altered on the
            // way.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);
                return dao.FindWorkloadByTimeAndSecoundNar(startTime, endTime, name);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }


        /// <summary>
        /// 根据上一个查询得到的手术科室再查询工作量
        /// </summary>
        public DataSet FindWorkloadByTimeAndFirstWash(string startTime, string endTime)
        {
            // Two-argument form of FindWorkloadByTimeAndFirstWash; the time strings are forwarded
            // unparsed.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);
                return dao.FindWorkloadByTimeAndFirstWash(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        /// <summary>
        /// 根据上一个查询得到的手术科室再查询工作量
        /// </summary>
        public DataSet FindWorkloadByTimeAndFirstWash(string startTime, string endTime, string name)
        {
            // Adds name to FindWorkloadByTimeAndFirstWash and forwards all three strings
            // unchanged.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);
                return dao.FindWorkloadByTimeAndFirstWash(startTime, endTime, name);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        /// <summary>
        /// 根据上一个查询得到的手术科室再查询工作量
        /// </summary>
        public DataSet FindWorkloadByTimeAndSecondWash(string startTime, string endTime)
        {
            // Two-argument form of FindWorkloadByTimeAndSecondWash; unlike its neighbours, this
            // name is spelled Second, not Secound.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);
                return dao.FindWorkloadByTimeAndSecondWash(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        /// <summary>
        /// 根据上一个查询得到的手术科室再查询工作量
        /// </summary>
        public DataSet FindWorkloadByTimeAndSecondWash(string startTime, string endTime, string name)
        {
            // Three-argument form of FindWorkloadByTimeAndSecondWash; errors are wrapped in
            // LogonException.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);
                return dao.FindWorkloadByTimeAndSecondWash(startTime, endTime, name);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        /// <summary>
        /// 根据上一个查询得到的手术科室再查询工作量
        /// </summary>
        public DataSet FindWorkloadByTimeAndOperationDoctor(string startTime, string endTime)
        {
            // Two-argument form of FindWorkloadByTimeAndOperationDoctor, forwarded unchanged.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);
                return dao.FindWorkloadByTimeAndOperationDoctor(startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }

        /// <summary>
        /// 根据上一个查询得到的手术科室再查询工作量
        /// </summary>
        public DataSet FindWorkloadByTimeAndOperationDoctor(string startTime, string endTime, string name)
        {
            
            // Three-argument form of FindWorkloadByTimeAndOperationDoctor; name reaches the DAO as
            // given.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);
                return dao.FindWorkloadByTimeAndOperationDoctor(startTime, endTime, name);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }


        /// <summary>
        /// 查询 OPERATIONSTATE 手术状态表的状态 
        /// </summary>
        public DataSet SelectOperationState(string inhosid, int currentinhosmark)
        {
            // Overload taking currentinhosmark as an int in addition to inhosid; the one-argument
            // form above leaves it out.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);
                return dao.SelectOperationState(inhosid,currentinhosmark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally { dataAccess.Close(); }
        }


        /// <summary>
        /// 手术记录保存（护士责任记录）手术申请表
        /// </summary>
        public void updateEntityRom(DataSet entityData)
        {
            // Transactional save through the DAO's updateEntityRom; at this layer it differs from
            // updateEntity only in which DAO method is called, with the same Rollback and
            // LogonException wrapping on failure.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                dao.updateEntityRom(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// OperationApplicationData手术记录保存（医生签字记录）手术申请表
        /// </summary>
        public void updateEntityDoctor(DataSet entityData)
        {
            // Same transaction pattern, calling the DAO's updateEntityDoctor; a failure rolls back
            // everything written on this dataAccess.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                dao.updateEntityDoctor(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        ///  OperationApplicationData手术记录保存（护士签字记录）手术申请表
        /// </summary>
        public void updateEntityNurse(DataSet entityData)
        {
            // Same transaction pattern, calling the DAO's updateEntityNurse; the access is closed
            // in the finally after Commit or Rollback.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
            try
            {
                OperationApplicationDAO dao = new OperationApplicationDAO(dataAccess);

                dao.updateEntityNurse(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion
    }
}
