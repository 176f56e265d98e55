/*
 * Exposes patient-record operations to callers by opening a fresh database connection per call,
 * handing it to a new PatientInfoDAO, and returning or applying whatever the DAO produces. The
 * DataSet-based writes (insertEntity, updateEntity, deleteEntity) run the DAO call inside a
 * SingleTransaction, committing on success and rolling back on any exception. The other writes and
 * every query run without a transaction. Nothing is kept between calls, so the methods can be
 * called in any order. Failures are rethrown, mostly as LogonException with the original as inner
 * exception, though several methods throw a plain Exception instead.
 */
using System;
using System.Data;

using EntityDAO.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// Holds no fields; each method creates and closes its own IDataAccess, so one instance can
    /// serve any number of calls.
    /// </summary>
    public class PatientInfoRules
    {
        public PatientInfoRules()
        { 

        }

        /// <summary>
        /// 增加操作
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            // A new IDataAccess comes from the shared factory on every call and is opened before
            // the transaction is created on it.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            // The transaction wraps the same data object the DAO receives below, so the DAO's
            // writes fall inside it; Begin is called before the try, so an exception from Begin
            // propagates as thrown, without the LogonException wrapping.
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try 
            {
                // The DAO is given the same open connection, which is how its work joins the
                // transaction begun above.
                PatientInfoDAO dao= new PatientInfoDAO(data);
                dao.insertEntity(entityData);
                // Commit is reached only if the DAO returned without throwing; any exception skips
                // it and goes to the rollback below.
                st.Commit();
            }
            catch (Exception ex)
            {
                // Rollback comes before the rethrow so the DAO's changes in this transaction are
                // undone; the new LogonException keeps the message and carries the original
                // exception as its inner exception.
                st.Rollback();                
                throw new LogonException(ex.Message,ex);
            }     
            finally
            {
                // Runs after commit and after rollback-and-rethrow alike, so once the try is
                // entered the connection is closed on every outcome.
                data.Close();
            }
        }

        /// <summary>
        /// 修改操作
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
           // Same open, transaction, DAO, commit-or-rollback sequence as insertEntity; only the
           // DAO method differs, and the DataSet is passed through unchanged.
           IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try 
            {
                PatientInfoDAO dao= new PatientInfoDAO(data);
                dao.updateEntity(entityData);
                st.Commit();
            }
            catch(Exception ex)
            {
                st.Rollback();                
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
           // Mirrors updateEntity with the DAO's deleteEntity; this method does not inspect the
           // DataSet itself.
           IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try 
            {
                 PatientInfoDAO dao= new PatientInfoDAO(data);
                dao.deleteEntity(entityData);
                st.Commit();
            }
            catch(Exception ex)
            {
                st.Rollback();                
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Reads open a connection but no transaction; the key is passed on as an object with no
        /// null or type check at this layer.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try 
            {
                 PatientInfoDAO dao= new PatientInfoDAO(data);
                // Returning from inside the try still runs the finally, so the connection is
                // closed before the caller receives the DataSet, which is an in-memory object and
                // stays usable after that.
                return dao.FindByPrimaryKey(strKeyValue); 
                
            }
            catch (Exception ex)
            {
                // Read failures are wrapped the same way as write failures, so callers catch
                // LogonException here too.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Overloads FindByCardID(string) further down: a call whose argument has static type
        /// string binds to that overload, and any other argument type, or a string held in an
        /// object variable, binds to this one; both forward to the DAO's FindByCardID.
        /// </summary>
        public DataSet FindByCardID(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);
                return dao.FindByCardID(strKeyValue);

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
        /// The condition text goes to the DAO untouched; this layer neither validates nor builds
        /// it.
        /// </summary>
        public DataSet FindPatientinfoByCondition(string Condition)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);
                return dao.FindPatientinfoByCondition(Condition);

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
        /// 根据身份证号查询病人基本信息
        /// </summary>
        /// <param name="Identity">身份证号码</param>
        /// <returns>病人基本信息表</returns>
        public DataSet FindByIdentity(string Identity)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);
                // Identity is forwarded as given; an empty or null string is not rejected here.
                return dao.FindByIdentity(Identity);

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
        /// Returns whatever the DAO's FindAll yields; no paging or filtering is applied at this
        /// layer.
        /// </summary>
        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try 
            {
                 PatientInfoDAO dao= new PatientInfoDAO(data);
                return dao.FindAll();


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
        /// GetPatientInfo, FindPateintByDiagnoseID and FindPatientInfoByDiagnoseid each take a
        /// diagnose ID string but call three different DAO methods, so picking one is a choice of
        /// DAO query, not of wrapper behavior.
        /// </summary>
        public DataSet GetPatientInfo(string DiagnoseID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);
                return dao.GetPatientInfo(DiagnoseID);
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
        /// The three values are forwarded as objects in the order strPatientname, strSex, strCsny;
        /// their types and any null handling are left to the DAO.
        /// </summary>
        public DataSet FindByPatientname(object strPatientname, object strSex, object strCsny)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);
                return dao.FindByPatientname(strPatientname, strSex, strCsny);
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
        /// Forwards to the DAO's FindPateintByRegisterOfficeID, a separate query from
        /// FindPateintByOfficeID below even though both take an office ID.
        /// </summary>
        public DataSet FindPateintByRegisterOfficeID(string officeID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);
                return dao.FindPateintByRegisterOfficeID(officeID);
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
        /// 根据科室ID查询当前科室相关病人信息
        /// </summary>
        /// <param name="officeID">科室信息表的科室ID</param>
        /// <returns>病人信息表</returns>
        public DataSet FindPateintByOfficeID(string officeID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);

                return dao.FindPateintByOfficeID(officeID);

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
        /// Parameterless overload; the one- and two-argument QueryInHosPateintInfo overloads
        /// further down call matching DAO overloads, so the argument count selects the query.
        /// </summary>
        public DataSet QueryInHosPateintInfo()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);
                return dao.QueryInHosPateintInfo();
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
        /// 根据起始日期，终止日期查询出院病人信息列表
        /// </summary>
        /// <param name="startTime">起始日期</param>
        /// <param name="EndTime">结束日期</param>
        /// <returns>病人信息数据集</returns>
        public DataSet QueryLeavePateintInfo(DateTime startTime, DateTime EndTime)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);
                // Both dates reach the DAO unchanged; nothing here checks that startTime precedes
                // EndTime or strips the time of day.
                return dao.QueryLeavePateintInfo(startTime, EndTime);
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

        public DataSet QueryClinicPateintInfo()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);
                return dao.QueryClinicPateintInfo();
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

        public DataSet FindPateintInfoByInHosID(string InHosID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);
                return dao.FindPateintInfoByInHosID(InHosID);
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
        /// Calls the DAO's FindPateintByRegisterID, a different DAO method from the
        /// FindPatientInfoByRegisterId used further down.
        /// </summary>
        public DataSet FindPateintByRegisterID(string RegisterID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);
                return dao.FindPateintByRegisterID(RegisterID);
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

        public DataSet FindPatientInfoByCoordinatorid(string coordinatorid)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);
                return dao.FindPatientInfoByCoordinatorid(coordinatorid);
            }
            catch (Exception ex)
            {
                // Unlike most methods here, failures surface as a plain Exception (original kept
                // as inner), so a catch for LogonException will not see them.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 根据挂号ID 查询病人信息
        /// </summary>
        /// <param name="registerId">挂号ID</param>
        /// <returns>病人信息数据集</returns>
        public DataSet FindPatientInfoByRegisterId(string registerId)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);
                return dao.FindPatientInfoByRegisterId(registerId);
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

        public DataSet FindPateintByDiagnoseID(string diagnoseid)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);
                return dao.FindPateintByDiagnoseID(diagnoseid);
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

        public DataSet FindPatientInfoByDiagnoseid(string Diagnoseid)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);
                return dao.FindPatientInfoByDiagnoseid(Diagnoseid);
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
        /// 更新病人的就诊卡号！
        /// </summary>
        /// <param name="Diagnoseid"></param>
        /// <param name="cardID"></param>
        public void updateCardID(string Diagnoseid, string cardID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);
                // Runs without a SingleTransaction, so this method neither commits nor rolls back;
                // the DAO call is the whole unit of work and any exception goes straight to the
                // wrapper.
                dao.updateCardID(Diagnoseid, cardID);                               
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
        /// String overload of FindByCardID, chosen whenever the argument's static type is string;
        /// otherwise the object overload above is used.
        /// </summary>
        public DataSet FindByCardID(string CardID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);
                return dao.FindByCardID(CardID);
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
        /// 根据科室ID和住院流水号查询出相关信息
        /// </summary>
        /// <param name="officeid"></param>
        /// <param name="inHosID"></param>
        /// <returns></returns>
        public DataSet QueryInHosPateintInfo(string officeid,string inHosID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);
                return dao.QueryInHosPateintInfo(officeid,inHosID);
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
        /// 根据在院ID查询病人信息
        /// </summary>
        /// <param name="inHosID"></param>
        /// <returns></returns>
        public DataSet QueryInHosPateintInfo(string inHosID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);
                return dao.QueryInHosPateintInfo( inHosID);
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
        /// 更新病人信息
        /// </summary>
        public void UpdatePatientInfo(DataTable datatable)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                // Only the first row is read; an empty table makes Rows[0] throw, which the catch
                // rethrows. An AGE that prints as an empty string, including DBNull, counts as 0;
                // otherwise it must convert to an int or Convert.ToInt32 throws.
                int age = datatable.Rows[0]["AGE"].ToString() == "" ? 0 : Convert.ToInt32(datatable.Rows[0]["AGE"]);
                // A birthday is derived only when none is stored; an existing BIRTHDAY is never
                // overwritten from AGE.
                if (datatable.Rows[0]["BIRTHDAY"] == DBNull.Value)
                {
                    // The unit is trimmed and compared to 岁 (years), 月 (months) or 天 (days); e.g.
                    // AGE 3 with unit 月 sets BIRTHDAY to today at midnight minus three months. Any
                    // other unit leaves BIRTHDAY as DBNull, and the value is written into the
                    // caller's own table, so the caller sees the derived date.
                    if (datatable.Rows[0]["AGEUNIT"].ToString().Trim() == "岁") datatable.Rows[0]["BIRTHDAY"] = DateTime.Today.AddYears(-age);

                    if (datatable.Rows[0]["AGEUNIT"].ToString().Trim() == "月") datatable.Rows[0]["BIRTHDAY"] = DateTime.Today.AddMonths(-age);

                    if (datatable.Rows[0]["AGEUNIT"].ToString().Trim() == "天") datatable.Rows[0]["BIRTHDAY"] = DateTime.Today.AddDays(-age);
                }
                PatientInfoDAO dao = new PatientInfoDAO(data);
                // The DAO gets the table after the birthday fill-in, and no transaction is opened
                // around the write.
                dao.UpdatePatientInfo(datatable);
            }
            catch (Exception ex)
            {
                // The rethrown Exception carries only the message text, without the original as
                // inner exception.
                throw new Exception(ex.Message);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据住院流水号查询出院病人信息
        /// </summary>
        /// <param name="InHosID">住院流水号</param>
        /// <returns>数据集</returns>
        public DataSet FindLeavePateintInfoByInHosID(string InHosID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);
                return dao.FindLeavePateintInfoByInHosID(InHosID);
            }
            catch (Exception ex)
            {
                // As in UpdatePatientInfo, only the message text is kept and the exception type is
                // plain Exception.
                throw new Exception(ex.Message);
            }
            finally
            {
                data.Close();
            }

        }

        /// <summary>
        /// 根据病人名字查询病人信息
        /// </summary>
        /// <param name="patientName">病人名字</param>
        /// <returns>病人信息数据集</returns>
        public DataSet FindPatientInfo(string patientName)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);
                return dao.FindPatientInfo(patientName);
            }
            catch (Exception ex)
            {
                // Plain Exception with the original as inner exception, not LogonException.
                throw new Exception(ex.Message,ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 取病人信息表的最大编号
        /// </summary>
        /// <returns>string</returns>
        public string  GetMaxDiagnoseID()
        {
            // Opens no connection of its own; the static MaxNumber.GetMaxDiagnoseID from the
            // Register namespace does the work, and this method only rewraps its failures as a
            // plain Exception.
            try
            {
                return EntityDAO.His.Register.MaxNumber.GetMaxDiagnoseID();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        public DataSet FindPatientSickType(string diagnoseidC)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);
                return dao.FindPatientSickType(diagnoseidC);
            }
            catch (Exception ex)
            {
                // Only the message text is kept, as in UpdatePatientInfo.
                throw new Exception(ex.Message);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 查询就诊卡账户信息
        /// </summary>
        /// <param name="Condition">没用的参数</param>
        /// <returns>不为空数据集</returns>
        public DataSet FindCardPatientinfoByCondition(string Condition)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);
                return dao.FindCardPatientinfoByCondition(Condition);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// Both dates and UseConfine are forwarded unchanged; how UseConfine narrows the result is
        /// left to the DAO.
        /// </summary>
        public DataSet FindPatientInfoAll(DateTime startTime, DateTime endTime, string UseConfine)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);
                return dao.FindPatientInfoAll(startTime, endTime, UseConfine);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                data.Close();
            }
        }


        public void UpdateWorkUnitByDiagnoseID(string DiagnoseID, string WorkUnit)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);
                // Like updateCardID, this write runs without a SingleTransaction, so this method
                // performs no rollback if the DAO throws.
                dao.UpdateWorkUnitByDiagnoseID(DiagnoseID,WorkUnit);    
                
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                data.Close();
            }
        }
        #region CHIS相关技术

        /// <summary>
        /// 根据科室ID和住院流水号查询出相关信息(没有确认的医嘱单)
        /// </summary>
        /// <param name="officeid"></param>
        /// <param name="inHosID"></param>
        /// <returns></returns>
        public DataSet QueryInHosPateintInfoByNoExec(string officeid, string inHosID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);

                // Same two arguments as QueryInHosPateintInfo(officeid, inHosID), but calls the
                // DAO's separate QueryInHosPateintInfoByNoExec.
                return dao.QueryInHosPateintInfoByNoExec(officeid, inHosID);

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

        #region 招商银行接口相关技术
        /// <summary>
        /// 查询银行信息
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet QueryCardBalance(DateTime startTime,DateTime endTime)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);
                // Dates are forwarded unchanged to the DAO's QueryCardBalance; this layer adds
                // only connection handling and LogonException wrapping.
                return dao.QueryCardBalance(startTime, endTime);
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

        public DataSet FindPatientInfoNameOrid(string patientName, string DIAGNOSEID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                PatientInfoDAO dao = new PatientInfoDAO(data);
                // Name and DIAGNOSEID are forwarded together; how the DAO combines them is not
                // decided here.
                return dao.FindPatientInfoNameOrid(patientName, DIAGNOSEID);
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
