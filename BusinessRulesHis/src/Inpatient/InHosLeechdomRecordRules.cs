/*
 * Wraps each InHosLeechdomRecordDAO operation in a connection that lives only for one call. Every
 * public method gets an IDataAccess from DataAccessFactory.instance, opens it, builds a new
 * InHosLeechdomRecordDAO on it, passes its arguments straight through, and closes the connection
 * in a finally block. Only insertEntity, updateEntity, updateMedicareInfo and deleteEntity also
 * run inside a SingleTransaction, which commits after the DAO call and rolls back on any
 * exception. Every exception thrown inside a try is rethrown as LogonException, keeping the
 * original message and the original exception as its inner exception. The class holds no state, so
 * methods may be called in any order.
 */
using System;
using System.Data;
using System.Collections;
using EntityDAO.His.Inpatient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Inpatient
{
	/// <summary>
	/// Has no fields, so nothing is cached or carried between calls. Each method creates, uses and
	/// closes its own IDataAccess, and the returned DataSet or value is the only thing that
	/// outlives the call.
	/// </summary>
	public class InHosLeechdomRecordRules
	{
        /// <summary>
        /// The constructor is empty because there is nothing to initialise. One instance can serve
        /// any number of calls.
        /// </summary>
        public InHosLeechdomRecordRules() { }

        #region 数据库的增、删、改操作

        /// <summary>
        /// Persists entityData through the DAO inside one transaction, so the DAO's work is either
        /// committed as a whole or rolled back on any exception. The order of steps is required:
        /// the connection must be open before SingleTransaction is built and Begin is called. Close
        /// then runs in finally, after Commit or Rollback has finished.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // A connection is requested from the factory on every call. This method, not the DAO,
            // is responsible for closing it.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            // The transaction wraps m_AppData, and the DAO below is built on that same object.
            ITransaction myTransaction = new SingleTransaction(m_AppData);
            // Open and Begin both sit before the try. If either throws, there is no Rollback and
            // no LogonException wrapping, and the finally block is not reached, so Close is not
            // called.
            myTransaction.Begin();

            try
            {
                // The DAO is built inside the try, so an exception from its constructor is also
                // rolled back and wrapped.
                InHosLeechdomRecordDAO entityDAO = new InHosLeechdomRecordDAO(m_AppData);
                entityDAO.insertEntity(entityData);

                // Commit is the last step in the try. If the DAO throws, Commit is skipped. If
                // Commit itself throws, control also reaches the catch and Rollback is called.
                myTransaction.Commit();
            }
            catch (Exception ex)
            {
                // Rollback runs before the rethrow, so the insert is undone before the caller sees
                // the error. Passing ex as the inner exception keeps the original stack trace
                // reachable through InnerException.
                myTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs after Commit on success, and after Rollback on failure, just before the
                // LogonException leaves the method. Once the try has started, the connection is
                // closed on both paths.
                m_AppData.Close();
            }
        }

        /// <summary>
        /// Follows the same transaction pattern as insertEntity but calls the DAO's updateEntity.
        /// Which rows change, and how they are matched, is left entirely to the DAO.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            ITransaction myTransaction = new SingleTransaction(m_AppData);
            // Begin follows Open immediately. Any new work placed between them and the try would
            // leave the connection unclosed if that work threw.
            myTransaction.Begin();

            try
            {
                InHosLeechdomRecordDAO entityDAO = new InHosLeechdomRecordDAO(m_AppData);
                entityDAO.updateEntity(entityData);

                // Reached only if updateEntity returns normally. Nothing before it commits partial
                // work.
                myTransaction.Commit();
            }
            catch (Exception ex)
            {
                // Undoes whatever the DAO changed before the failure, then reports it as a
                // LogonException.
                myTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Releases the connection on both the commit and the rollback path.
                m_AppData.Close();
            }
        }
        /// <summary>
        /// A separate transactional entry point that calls the DAO's updateMedicareInfo instead of
        /// updateEntity. Callers pick the DAO operation by picking this method, and both take a
        /// DataSet.
        /// </summary>
        public void updateMedicareInfo(DataSet entityData)
        {
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            ITransaction myTransaction = new SingleTransaction(m_AppData);
            myTransaction.Begin();

            try
            {
                InHosLeechdomRecordDAO entityDAO = new InHosLeechdomRecordDAO(m_AppData);
                // The only statement that differs from updateEntity. The transaction handling
                // around it is identical.
                entityDAO.updateMedicareInfo(entityData);

                myTransaction.Commit();
            }
            catch (Exception ex)
            {
                // On failure the rollback covers everything this DAO call did on m_AppData before
                // it threw.
                myTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// Deletes through the DAO under the same Begin, Commit or Rollback, then Close sequence as
        /// the other three writes. Which rows of entityData are treated as deletions is decided by
        /// the DAO.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            ITransaction myTransaction = new SingleTransaction(m_AppData);
            myTransaction.Begin();

            try
            {
                InHosLeechdomRecordDAO entityDAO = new InHosLeechdomRecordDAO(m_AppData);
                // If this throws partway through, the catch rolls the transaction back before
                // rethrowing.
                entityDAO.deleteEntity(entityData);

                myTransaction.Commit();
            }
            catch (Exception ex)
            {
                // The rollback comes first, so a failed delete leaves no committed partial removal
                // from this call.
                myTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Always runs once the try has been entered.
                m_AppData.Close();
            }
        }

        #endregion

        #region 数据库的查询操作

        /// <summary>
        /// Reads use no transaction: open, query, close. The return statement sits inside the try,
        /// so the DAO result is captured before finally closes the connection. A DataSet is an
        /// in-memory copy and stays usable after Close. A plain null literal binds to the ArrayList
        /// overload below, because ArrayList converts to object and is therefore the more specific
        /// type.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO entityDAO = new InHosLeechdomRecordDAO(m_AppData);
                // Any key type other than ArrayList lands here, for example a string. An ArrayList
                // held in a variable typed as object also lands here.
                return entityDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                // No Rollback here, because no transaction was begun. The catch only converts the
                // exception to LogonException.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs after the return value has been computed, so closing does not affect what
                // the caller receives.
                m_AppData.Close();
            }
        }

        /// <summary>
        /// Composite-key overload. It is chosen whenever the argument's static type is ArrayList,
        /// and the list's contents are passed to the DAO unchanged.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO entityDAO = new InHosLeechdomRecordDAO(m_AppData);
                // The DAO decides how the list entries map to key columns. This method does not
                // inspect them.
                return entityDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }

        /// <summary>
        /// Passes inHosId and currMark straight to the DAO. Both are strings here, and no
        /// conversion or validation is done.
        /// </summary>
        public DataSet GetNoSendLeechdomData(string inHosId, string currMark)
        {
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO entityDAO = new InHosLeechdomRecordDAO(m_AppData);
                // The result is stored in a local before being returned, which behaves the same as
                // returning it directly. Finally still closes the connection after the value is
                // captured.
                DataSet result = entityDAO.GetNoSendLeechdomData(inHosId, currMark);

                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// A read-only lookup by office and pharmacy that follows the open, query, close pattern. A
        /// null or empty argument reaches the DAO as is.
        /// </summary>
        public DataSet GetLeechdomByOffice(string inOffice, string pharmacyId)
        {
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.GetLeechdomByOffice(inOffice, pharmacyId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// The DAO method called is GetInHosLeechdomDataAllByInHosID, whose capitalisation differs
        /// from this method's name. A search for callers across both layers needs both spellings.
        /// </summary>
        public DataSet GetInHosLeechdomDataALLByInHosID(string InHosID)
        {
             IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                // The result passes through unchanged.
                return recordDAO.GetInHosLeechdomDataAllByInHosID(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// One of three GetInHosLeechdomByInHosID overloads. A call of ("A", "2") binds here, ("A",
        /// 2) binds to the int overload further down, and ("A") binds to the single-argument
        /// overload. Mixing up flag and CurrentInHosMark therefore silently changes which DAO query
        /// runs.
        /// </summary>
        public DataSet GetInHosLeechdomByInHosID(string InHosID, string flag)
        {
             IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.GetInHosLeechdomByInHosID(InHosID, flag);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// clinictype reaches the DAO as an int, together with the detail number string. No range
        /// check happens here.
        /// </summary>
        public DataSet GetInvoiceItemNameByLeechdomNO(string leechdomdetailno, int clinictype)
        {
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.GetInvoiceItemNameByLeechdomNO(leechdomdetailno, clinictype);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }

        #region 主动PDA药品盘点

        /// <summary>
        /// 主动PDA药品盘点
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="pharmacyId"></param>
        /// <param name="officeName"></param>
        /// <returns></returns>
        public DataSet GetLeechdomByInHosIDPharmacyIdOfficeName(string inHosID, string pharmacyId, string officeName)
        {
            // Has the same parameter types and order as GetLeechdomData(string, string, string)
            // further down but calls a different DAO method. The method name alone selects the
            // query.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                // The three strings are forwarded in declaration order, so swapping pharmacyId and
                // officeName at a call site would not be caught by the compiler.
                return recordDAO.GetLeechdomByInHosIDPharmacyIdOfficeName(inHosID, pharmacyId, officeName);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }

        /// <summary>
        /// 药品盘点
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="pharmacyId"></param>
        /// <returns></returns>
        public DataSet GetLeechdomByInHosIDPharmacyId(string inHosID, string pharmacyId)
        {
            // A two-argument stocktake lookup. It differs from GetLeechdomData(string, string)
            // only in which DAO method it calls.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.GetLeechdomByInHosIDPharmacyId(inHosID, pharmacyId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }

        /// <summary>
        /// 根据申请执行单ID获取草药数据
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="mxzh"></param>
        /// <returns></returns>
        public DataSet getLeechdomData(string inHosID, string mxzh)
        {
            // C# is case-sensitive, so this getLeechdomData and the GetLeechdomData(string,
            // string) below coexist with identical parameter types. For example,
            // getLeechdomData("x", "y") and GetLeechdomData("x", "y") reach different DAO methods,
            // so callers must use the exact casing.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                // mxzh is forwarded as is.
                return recordDAO.getLeechdomData(inHosID, mxzh);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }

        /// <summary>
        /// The second argument here is a pharmacy id, while getLeechdomData above takes mxzh in the
        /// same position. Both are strings, so the compiler cannot catch a call to the wrong one.
        /// </summary>
        public DataSet GetLeechdomData(string inHosID, string PharmacyId)
        {
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.GetLeechdomData(inHosID, PharmacyId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }

        /// <summary>
        /// A three-string overload that adds officeName. Overload selection depends only on
        /// argument count here, since every parameter is a string.
        /// </summary>
        public DataSet GetLeechdomData(string inHosID, string PharmacyId, string officeName)
        {
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.GetLeechdomData(inHosID, PharmacyId, officeName);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// Takes officeName first and PharmacyId second and forwards them in that order.
        /// GetLeechdomByOffice takes the same two kinds of value under different names.
        /// </summary>
        public DataSet GetLeechdomByOfficePharmacy(string officeName, string PharmacyId)
        {
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.GetLeechdomByOfficePharmacy(officeName, PharmacyId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        #endregion


        /// <summary>
        /// Returns the DAO's int unchanged and attaches no meaning to its value here. There is no
        /// fallback: on failure the caller gets a LogonException, never a default such as 0.
        /// </summary>
        public int CheckNonSendLeechdom(string InHosID)
        {
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO leechdomDAO = new InHosLeechdomRecordDAO(m_AppData);
                return leechdomDAO.CheckNonSendLeechdom(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// A lookup by patient and detail account, with both keys passed through as strings.
        /// </summary>
        public DataSet FindLeechdomInfo(string inHosID, string detailAccountID)
        {
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindLeechdomInfo(inHosID, detailAccountID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// Adds currentInHosMark as an int between the two string keys. The argument order must
        /// match the DAO's signature, which this method mirrors exactly.
        /// </summary>
        public DataSet FindLeechdomInfoByAccountID(string inHosID, int currentInHosMark, string detailAccountID)
        {
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindLeechdomInfoByAccountID(inHosID, currentInHosMark, detailAccountID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// 根据申请执行科室查找病人信息
        /// </summary>
        /// <param name="strOfficeId"></param>
        /// <param name="strPharmacyId"></param>
        /// <param name="intState"></param>
        /// <returns></returns>
        public DataSet GetPatientInfoByOfficeIDPharmacyID(string strOfficeId, string strPharmacyId, int intState)
        {
            // The three-argument form of GetPatientInfoByOfficeIDPharmacyID. The overload further
            // down adds leaveHosLeechdom and calls the matching DAO overload, so the two can
            // return different results for the same office, pharmacy and state.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.GetPatientInfoByOfficeIDPharmacyID(strOfficeId, strPharmacyId, intState);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// 根据执行科室ID，药房ID，状态查询草药记录
        /// </summary>
        /// <param name="strOfficeId"></param>
        /// <param name="strPharmacyId"></param>
        /// <param name="intState"></param>
        /// <returns></returns>
        public DataSet GetLeechdomByOfficeIdPharmacyId(string strOfficeId, string strPharmacyId, int intState)
        {
            // intState goes to the DAO unchecked. A four-argument overload with leaveHosLeechdom
            // exists lower in the file.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.GetLeechdomByOfficeIdPharmacyId(strOfficeId, strPharmacyId, intState);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// 根据患者ID查询草药记录
        /// </summary>
        /// <param name="strInHosId"></param>
        /// <param name="strOfficeId"></param>
        /// <param name="strPharmacyId"></param>
        /// <param name="intState"></param>
        /// <returns></returns>
        public DataSet GetDetailIdByInHosIdOfficeIdPharmacyId(string strInHosId, string strOfficeId, string strPharmacyId, int intState)
        {
            // Forwards four values in order. Its five-argument sibling adds leaveHosLeechdom at
            // the end.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.GetDetailIdByInHosIdOfficeIdPharmacyId(strInHosId, strOfficeId, strPharmacyId, intState);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// 共用：查询病人信息
        /// </summary>
        /// <param name="inHosId"></param>
        /// <param name="officeId">配药科室</param>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="state">执行状态</param>
        /// <returns></returns>
        public DataSet GetLeechdomData(string inHosId, string officeId, string pharmacyId, int state)
        {
            // A four-argument GetLeechdomData. Because state is an int, a call of ("a", "b", "c",
            // 1) binds here rather than to any string-only overload, and adding a fifth int
            // argument selects the leaveHosLeechdom version instead.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();
            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.GetLeechdomData(inHosId,officeId, pharmacyId, state);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// 患者导航查询:查询执行科室
        /// </summary>
        /// <param name="inHosId"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public DataSet FindOfficeByInHosId(string inHosId,int state)
        {
            // A two-argument form. FindOfficeByInHosId("A", 1) binds here, while ("A", 1, 0) binds
            // to the leaveHosLeechdom overload near the end of the file.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindOfficeByInHosId(inHosId, state);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// Returns the DAO's double as is, without rounding or defaulting. If the query fails, a
        /// LogonException is thrown rather than a zero total being returned.
        /// </summary>
        public double FindLeechdomInfoByMedicareClass(string inHosID, int currentInHosMark, string detailAccountID, string medicareClass)
        {
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                // medicareClass is the only addition compared with FindLeechdomInfoByAccountID.
                // The other three arguments keep the same order.
                return recordDAO.FindLeechdomInfoByMedicareClass(inHosID, currentInHosMark, detailAccountID,medicareClass);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// Lis:取得整个住院核算过程
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet GetInHosLeechdomByInHosID(string InHosID)
        {
        // The single-argument overload of GetInHosLeechdomByInHosID. Calls that pass only InHosID
        // always reach this DAO query.
        IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.GetInHosLeechdomByInHosID(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// Calls the DAO's GetInHosLeechdomByInHosIDMerge. Any merging of rows happens in the DAO,
        /// since this method only passes InHosID through.
        /// </summary>
        public DataSet GetInHosLeechdomByInHosIDMerge(string InHosID)
        {
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.GetInHosLeechdomByInHosIDMerge(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// Another InHosID-only lookup. The differences from its neighbours lie entirely in the DAO
        /// method called.
        /// </summary>
        public DataSet FindInHosLeechdomInfo(string InHosID)
        {
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindInHosLeechdomInfo(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// Calls the DAO's GetInHosLeechdomByInHosIDX, which is distinct from the three
        /// GetInHosLeechdomByInHosID overloads.
        /// </summary>
        public DataSet GetInHosLeechdomByInHosIDX(string InHosID)
        {
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO leechdomDAO = new InHosLeechdomRecordDAO(m_AppData);
                return leechdomDAO.GetInHosLeechdomByInHosIDX(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// The int overload. GetInHosLeechdomByInHosID("A", 3) binds here and passes 3 as
        /// CurrentInHosMark. Like GetNoSendLeechdomData, it stores the result in a local before
        /// returning.
        /// </summary>
        public DataSet GetInHosLeechdomByInHosID(string InHosID,int CurrentInHosMark)
        {
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO leechdomDAO = new InHosLeechdomRecordDAO(m_AppData);
                DataSet result = leechdomDAO.GetInHosLeechdomByInHosID(InHosID, CurrentInHosMark);

                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }

        /// <summary>
        /// 根据申请单ID 药房ID查询草药记录
        /// </summary>
        /// <param name="applyId"></param>
        /// <param name="pharmacyId"></param>
        /// <returns></returns>
        public DataSet FindLeechdomInfoByApplyIdPharmacyId(string applyId, string pharmacyId)
        {
            // Looks up records by apply id and pharmacy id, with both strings forwarded unchanged.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindLeechdomInfoByApplyIdPharmacyId(applyId, pharmacyId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// 根据申请单ID查询草药记录,草药图片上传判断用
        /// </summary>
        /// <param name="applyId"></param>
        /// <returns></returns>
        public DataSet FindLeechdomInfoByApplyId(string applyId)
        {
            // A single-argument lookup by applyId. The more general FindApplyIdAllLeechdomInfo
            // overloads are a different DAO call.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindLeechdomInfoByApplyId(applyId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// 草药手麻用法：根据申请单ID查询草药记录
        /// </summary>
        /// <param name="applyId"></param>
        /// <returns></returns>
        public DataSet FindPatientLeechdomInfoByApplyId(string applyId)
        {
            // A separate DAO query keyed on the same applyId. The only difference between these
            // applyId lookups is which DAO method is called.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindPatientLeechdomInfoByApplyId(applyId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// 根据长期医嘱申请ID查询草药
        /// </summary>
        /// <param name="applyId"></param>
        /// <returns></returns>
        public DataSet FindLongTermMedOrdApplyIdLeechdomInfo(string applyId)
        {
            // Looks up by long-term order apply id and delegates directly.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindLongTermMedOrdApplyIdLeechdomInfo(applyId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// 根据临时医嘱申请ID查询草药
        /// </summary>
        /// <param name="applyId"></param>
        /// <returns></returns>
        public DataSet FindTempMedOrdApplyIdLeechdomInfo(string applyId)
        {
            // The temporary-order counterpart of the method above, with the same shape.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindTempMedOrdApplyIdLeechdomInfo(applyId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// 根据静脉配置申请单ID查询草药
        /// </summary>
        /// <param name="applyId"></param>
        /// <returns></returns>
        public DataSet FindJmdApplyIdLeechdomInfo(string applyId)
        {
            // Looks up by Jmd apply id. It has no state or leechdomConfig filter, unlike
            // FindJmdOrNotJmdApplyIdLeechdomInfo.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindJmdApplyIdLeechdomInfo(applyId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// 根据申请单ID查询草药记录
        /// </summary>
        /// <param name="applyId"></param>
        /// <returns></returns>
        public DataSet FindApplyIdAllLeechdomInfo(string applyId)
        {
            // The one-argument FindApplyIdAllLeechdomInfo. Overloads with leechdomConfig and with
            // leaveHosLeechdom follow, and argument count alone picks among the three.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindApplyIdAllLeechdomInfo(applyId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// 统计中心药房一定时间内的取药量
        /// </summary>
        /// <returns></returns>
        public DataSet FindInHosAndOutHosRecipeAmount(string pharmacyId, string startTime, string endTime)
        {
            // startTime and endTime are passed as strings without parsing, so their format must be
            // whatever the DAO expects. FindSellAmount, by contrast, takes DateTime values.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindInHosAndOutHosRecipeAmount(pharmacyId, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }

        #region 草药接口
        /// <summary>
        /// 根据申请单ID、执行状态查询病人可发放，不能发药的草药信息
        /// </summary>
        /// <param name="applyId"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public DataSet FindKfOrNotKfLeechdomInfo(string applyId, int state, string execType,string leechdomConfig)
        {
            // Forwards applyId, state, execType and leechdomConfig in that order. A five-argument
            // overload with leaveHosLeechdom exists, and omitting that argument selects this DAO
            // overload.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();
            try
            {
                 InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                 return recordDAO.FindKfOrNotKfLeechdomInfo(applyId, state, execType,leechdomConfig);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }

        /// <summary>
        /// 根据申请单Id 执行状态查询长期医嘱，临时医嘱草药信息
        /// </summary>
        /// <param name="applyId"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public DataSet FindLongTermOrTempMedOrdLeechdomInfo(string applyId, int state, string leechSourceType, string leechdomConfig)
        {
            // The leechSourceType string goes through unchanged alongside state and
            // leechdomConfig.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();
            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindLongTermOrTempMedOrdLeechdomInfo(applyId, state, leechSourceType, leechdomConfig);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }

        /// <summary>
        /// Has six parameters, ending with leaveHosLeechdom as an int and LeechdomSign as a string.
        /// All six go to the DAO in declaration order. There is no shorter overload of this method.
        /// </summary>
        public DataSet FindLongOrTempMedOrdDetailInfo(string applyId, int state, string leechSourceType, string leechdomConfig, int leaveHosLeechdom, string LeechdomSign)
        {
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();
            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindLongOrTempMedOrdDetailInfo(applyId, state, leechSourceType, leechdomConfig, leaveHosLeechdom, LeechdomSign);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }

        /// <summary>
        /// 根据申请单ID 执行状态 静脉配送类型来查询
        /// </summary>
        /// <param name="applyId"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public DataSet FindJmdOrNotJmdApplyIdLeechdomInfo(string applyId, int state, bool isJmd, string leechdomConfig)
        {
            // isJmd is a bool and is forwarded directly. Choosing true or false is the caller's
            // job, and this layer adds no default.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();
            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindJmdOrNotJmdApplyIdLeechdomInfo(applyId, state, isJmd, leechdomConfig);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }

        /// <summary>
        /// 根据申请单ID 查询草药中药
        /// </summary>
        /// <param name="applyId"></param>
        /// <param name="leechdomConfig"></param>
        /// <returns></returns>
        public DataSet FindApplyIdAllLeechdomInfo(string applyId, string leechdomConfig)
        {
            // The two-argument FindApplyIdAllLeechdomInfo, which adds leechdomConfig to the
            // applyId-only form.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();
            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindApplyIdAllLeechdomInfo(applyId, leechdomConfig);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        #endregion


        /// <summary>
        /// 更新申报流水号 发送条码打印时间
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="currentInHosMark"></param>
        /// <param name="detailAccountID"></param>
        /// <param name="leechdomNo"></param>
        /// <param name="leechdomState"></param>
        /// <param name="transNumber"></param>
        /// <param name="upLoadTime"></param>
        public void UpdateTransNumberAndUpLoadTime(string inHosID, int currentInHosMark, string detailAccountID, string leechdomNo, int leechdomState, string transNumber, string upLoadTime)
        {
            // This is a write, yet unlike insertEntity and the other three entity writes, no
            // SingleTransaction is created here. The DAO call runs on the open connection without
            // Begin, Commit or Rollback, and a failure is only wrapped in LogonException.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();
            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                  // Seven arguments go through in declaration order. transNumber and upLoadTime
                  // are strings, so their format is left to the DAO.
                  recordDAO.UpdateTransNumberAndUpLoadTime(inHosID,currentInHosMark,detailAccountID,leechdomNo,leechdomState,transNumber,upLoadTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }

        /// <summary>
        /// 更新申报流水号 发送条码打印时间及折扣金额
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="currentInHosMark"></param>
        /// <param name="detailAccountID"></param>
        /// <param name="leechdomNo"></param>
        /// <param name="leechdomState"></param>
        /// <param name="transNumber"></param>
        /// <param name="upLoadTime"></param>
        /// <param name="discountdefray"></param>
        public void UpdateTransNumberAndUpLoadTime(string inHosID, int currentInHosMark, string detailAccountID, string leechdomNo, int leechdomState, string transNumber, string upLoadTime,decimal discountdefray)
        {
            // The decimal overload adds discountdefray as the eighth argument. A call with seven
            // arguments binds to the overload above, and one with eight binds here. It also writes
            // without a transaction.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();
            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                recordDAO.UpdateTransNumberAndUpLoadTime(inHosID, currentInHosMark, detailAccountID, leechdomNo, leechdomState, transNumber, upLoadTime, discountdefray);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// 根据住院号、当前住院标识，明细账户ID,处方号，处方状态查找草药信息
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="currentInHosMark"></param>
        /// <param name="detailAccountID"></param>
        /// <param name="leechdomNo"></param>
        /// <param name="leechdomState"></param>
        /// <returns></returns>
        public DataSet FindLeechdomRecord(string inHosID, int currentInHosMark, string detailAccountID, string leechdomNo, int leechdomState)
        {
            // Takes five filters, including leechdomState as an int. It is a read, so no
            // transaction is opened.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();
            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindLeechdomRecord(inHosID, currentInHosMark, detailAccountID, leechdomNo, leechdomState);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// 根据申请执行科室查找病人信息
        /// </summary>
        /// <param name="strOfficeId"></param>
        /// <param name="strPharmacyId"></param>
        /// <param name="intState"></param>
        /// <param name="leaveHosLeechdom"></param>
        /// <returns></returns>
        public DataSet GetPatientInfoByOfficeIDPharmacyID(string strOfficeId, string strPharmacyId, int intState, int leaveHosLeechdom)
        {
            // The leaveHosLeechdom variant of GetPatientInfoByOfficeIDPharmacyID. Adding the
            // trailing int at a call site switches to a different DAO overload.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.GetPatientInfoByOfficeIDPharmacyID(strOfficeId, strPharmacyId, intState, leaveHosLeechdom);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// 根据执行科室ID，药房ID，状态查询草药记录
        /// </summary>
        /// <param name="strOfficeId"></param>
        /// <param name="strPharmacyId"></param>
        /// <param name="intState"></param>
        /// <param name="leaveHosLeechdom"></param>
        /// <returns></returns>
        public DataSet GetLeechdomByOfficeIdPharmacyId(string strOfficeId, string strPharmacyId, int intState, int leaveHosLeechdom)
        {
            // Adds leaveHosLeechdom to the three-argument form and otherwise behaves identically.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.GetLeechdomByOfficeIdPharmacyId(strOfficeId, strPharmacyId, intState, leaveHosLeechdom);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// 根据患者ID查询草药记录
        /// </summary>
        /// <param name="strInHosId"></param>
        /// <param name="strOfficeId"></param>
        /// <param name="strPharmacyId"></param>
        /// <param name="intState"></param>
        /// <param name="leaveHosLeechdom"></param>
        /// <returns></returns>
        public DataSet GetDetailIdByInHosIdOfficeIdPharmacyId(string strInHosId, string strOfficeId, string strPharmacyId, int intState, int leaveHosLeechdom)
        {
            // The five-argument overload, forwarded in the same order as its four-argument sibling
            // plus leaveHosLeechdom.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.GetDetailIdByInHosIdOfficeIdPharmacyId(strInHosId, strOfficeId, strPharmacyId, intState, leaveHosLeechdom);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// 共用：查询病人信息
        /// </summary>
        /// <param name="inHosId"></param>
        /// <param name="officeId">配药科室</param>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="state">执行状态</param>
        /// <param name="leaveHosLeechdom"></param>
        /// <returns></returns>
        public DataSet GetLeechdomData(string inHosId, string officeId, string pharmacyId, int state, int leaveHosLeechdom)
        {
            // The five-argument GetLeechdomData. With leaveHosLeechdom supplied, ("a", "b", "c",
            // 1, 0) binds here, while dropping the last int falls back to the four-argument
            // overload.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();
            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.GetLeechdomData(inHosId, officeId, pharmacyId, state, leaveHosLeechdom);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// 根据申请单ID、执行状态查询病人可发放，不能发药的草药信息
        /// </summary>
        /// <param name="applyId"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public DataSet FindKfOrNotKfLeechdomInfo(string applyId, int state, string execType, string leechdomConfig, int leaveHosLeechdom)
        {
            // The leaveHosLeechdom overload of FindKfOrNotKfLeechdomInfo. Its connection handling
            // is the same as the four-argument version.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();
            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindKfOrNotKfLeechdomInfo(applyId, state, execType, leechdomConfig, leaveHosLeechdom);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }

        /// <summary>
        /// 根据申请单Id 执行状态查询长期医嘱，临时医嘱草药信息
        /// </summary>
        /// <param name="applyId"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public DataSet FindLongTermOrTempMedOrdLeechdomInfo(string applyId, int state, string leechSourceType, string leechdomConfig, int leaveHosLeechdom)
        {
            // Adds leaveHosLeechdom as the fifth argument to the DAO call.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();
            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindLongTermOrTempMedOrdLeechdomInfo(applyId, state, leechSourceType, leechdomConfig, leaveHosLeechdom);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// 根据申请单ID 执行状态 静脉配送类型来查询
        /// </summary>
        /// <param name="applyId"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public DataSet FindJmdOrNotJmdApplyIdLeechdomInfo(string applyId, int state, bool isJmd, string leechdomConfig, int leaveHosLeechdom)
        {
            // The overload of FindJmdOrNotJmdApplyIdLeechdomInfo that also filters by
            // leaveHosLeechdom.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();
            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindJmdOrNotJmdApplyIdLeechdomInfo(applyId, state, isJmd, leechdomConfig, leaveHosLeechdom);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// 根据申请单ID 查询草药中药
        /// </summary>
        /// <param name="applyId"></param>
        /// <param name="leechdomConfig"></param>
        /// <param name="leaveHosLeechdom"></param>
        /// <returns></returns>
        public DataSet FindApplyIdAllLeechdomInfo(string applyId, string leechdomConfig, int leaveHosLeechdom)
        {
            // The three-argument FindApplyIdAllLeechdomInfo and the fullest of the three
            // overloads. The arguments reach the DAO unchanged.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();
            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindApplyIdAllLeechdomInfo(applyId, leechdomConfig, leaveHosLeechdom);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }

        /// <summary>
        /// 药品统计：查找执行科室
        /// </summary>
        /// <param name="inHosId"></param>
        /// <param name="state"></param>
        /// <param name="leaveHosLeechdom"></param>
        /// <returns></returns>
        public DataSet FindOfficeByInHosId(string inHosId, int state,int leaveHosLeechdom)
        {
            // FindOfficeByInHosId with the trailing int. ("A", 1, 0) binds here, while ("A", 1)
            // binds to the two-argument form.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindOfficeByInHosId(inHosId, state, leaveHosLeechdom);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }

        #region 抗菌药物使用统计
        /// <summary>
        /// 抗菌药物使用统计
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataSet FindAutibacterialUseStat(DateTime startTime, DateTime endTime, string type)
        {
            // Unlike the string time ranges elsewhere, startTime and endTime are DateTime values
            // here. Any conversion to the database's format happens in the DAO.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();
            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindAutibacterialUseStat(startTime, endTime, type);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// 抗菌药物特点频率使用统计
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="type"></param>
        /// <param name="userate"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        public DataSet FindAutibacterialFameStat(DateTime startTime, DateTime endTime, string type, string userate, int number)
        {
            // Adds userate as a string and number as an int to the date range and type. No range
            // check is applied to number before the DAO call.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();
            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindAutibacterialFameStat(startTime, endTime, type, userate, number);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// 科室抗菌药物费用统计
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="officeID"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataSet FindOfficeUseAutibacterialMoney(DateTime startTime, DateTime endTime, string officeID, string type)
        {
            // officeID narrows the statistic. Null or empty values are passed through without
            // substitution.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();
            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindOfficeUseAutibacterialMoney(startTime, endTime, officeID, type);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// 抗菌药物越权使用环比统计
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataSet FindAutibacterialOverStepAuthorityStat(DateTime startTime, DateTime endTime, string type)
        {
            // The same date-range and type signature as FindAutibacterialUseStat, but it calls a
            // different DAO query.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();
            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindAutibacterialOverStepAuthorityStat(startTime, endTime, type);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        #endregion
        /// <summary>
        /// Lis:获取当前病人信息及执行科室与药房信息
        /// </summary>
        /// <param name="inHosId"></param>
        /// <param name="officeId"></param>
        /// <param name="pharmacyId"></param>
        /// <param name="state"></param>
        /// <param name="leaveHosLeechdom"></param>
        /// <returns></returns>
        public DataSet FindNotSendInfo(string inHosId, string officeId, string pharmacyId, int state, int leaveHosLeechdom)
        {
            // Takes the same five-argument shape as GetLeechdomData(string, string, string, int,
            // int) but calls the DAO's FindNotSendInfo.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();
            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindNotSendInfo(inHosId, officeId, pharmacyId, state, leaveHosLeechdom);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// 门急诊：根据住院号，申报序号，草药状态及草药发送类型查找草药信息
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="detailAccountID"></param>
        /// <param name="leechdomSate"></param>
        /// <param name="sendLeechdomMark">草药发送类型（0-配药发送；1-退药发送）</param>
        /// <returns></returns>
        public DataSet FindEcipeRecord(string inHosID, string detailAccountID, int leechdomSate,int sendLeechdomMark)
        {
            // leechdomSate and sendLeechdomMark are ints and are forwarded without checking that
            // they hold expected values.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();
            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindEcipeRecord(inHosID, detailAccountID, leechdomSate, sendLeechdomMark);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        /// <summary>
        /// 根据住院号和申请科室ID为空，取药药房ID不为空来查询草药的相关信息
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="StoreRoomID"></param>
        /// <returns></returns>
        public DataSet FindEcipeListRecord(string inHosID, string StoreRoomID)
        {
            // Takes two strings, with StoreRoomID forwarded as the second. Any null handling is
            // left to the DAO.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();
            try
            {
                InHosLeechdomRecordDAO recordDAO = new InHosLeechdomRecordDAO(m_AppData);
                return recordDAO.FindEcipeListRecord(inHosID, StoreRoomID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        

        /// <summary>
        /// 根据住院号查询当前住院标识号是最大的数据草药中未试上传的数据
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet FindLeechdomDataNotUp(string InHosID)
        {
             // The one-argument FindLeechdomDataNotUp. The two-argument overload below adds a time
             // string, and argument count picks the DAO query.
             IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO leechdomDAO = new InHosLeechdomRecordDAO(m_AppData);
                return leechdomDAO.FindLeechdomDataNotUp(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
            
        }
        /// <summary>
        /// 根据住院号，执行时间查询当前住院标识是执行时间之后的草药记录中未试上传的数据
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public DataSet FindLeechdomDataNotUp(string InHosID,string dateTime)
        {
             // dateTime is a string, not a DateTime, so callers must supply it in the format the
             // DAO expects. It passes through unparsed.
             IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO leechdomDAO = new InHosLeechdomRecordDAO(m_AppData);
                return leechdomDAO.FindLeechdomDataNotUp(InHosID,dateTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
            
        }
        /// <summary>
        /// 获取某一个时间段内药品销售量
        /// </summary>
        /// <param name="leechdomno"></param>
        /// <param name="sDate"></param>
        /// <param name="eDate"></param>
        /// <returns></returns>
        public DataSet FindSellAmount(string leechdomno, DateTime sDate,DateTime eDate)
        {
            // Passes sDate and eDate as DateTime along with leechdomno. This method does not check
            // that sDate comes before eDate.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO leechdomDAO = new InHosLeechdomRecordDAO(m_AppData);
                return leechdomDAO.FindSellAmount(leechdomno,sDate,eDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        
        /// <summary>
        /// 门急诊：查询住院号为空的草药记录
        /// </summary>
        /// <returns></returns>
        public DataSet GetInHosLeechdomRecordByInHosID(string InHosID)
        {
            // Takes InHosID and forwards it unchanged. This name differs from
            // GetInHosLeechdomByInHosID only by the word Record, which makes the two easy to
            // confuse at call sites.
            IDataAccess m_AppData = DataAccessFactory.instance.CreateDataAccess();
            m_AppData.Open();

            try
            {
                InHosLeechdomRecordDAO leechdomDAO = new InHosLeechdomRecordDAO(m_AppData);
                return leechdomDAO.GetInHosLeechdomRecordByInHosID(InHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AppData.Close();
            }
        }
        #endregion
    }
}
