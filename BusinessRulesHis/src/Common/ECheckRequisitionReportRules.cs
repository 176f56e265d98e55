/*
 * Exposes examination request and report operations by delegating each one to
 * ECheckRequisitionReportDAO on a connection that the method creates, opens and closes in a
 * finally block, so calls share no state. insertEntity draws one serial from EMaxValueDAO before
 * its transaction, pads it to ten digits, and writes it as BILLID and as the prefix of FILEPATH.
 * AuditEntity forces CHECKFLAG to 3 before the DAO saves the set. The DataSet writes and the two
 * integer-returning updates run inside a SingleTransaction that is rolled back on failure, while
 * lookups pass their arguments straight through. Exceptions raised inside each try are rethrown as
 * LogonException with the original as inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using EntityDAO.His.Common;
namespace BusinessRules.His.Common
{
    /// <summary>
    /// Business rules for examination requests and reports; each call owns its connection and
    /// closes it before returning.
    /// </summary>
    public class ECheckRequisitionReportRules
    {
        /// <summary>
        /// No fields are kept; every method is independent and may be called in any order.
        /// </summary>
        public ECheckRequisitionReportRules()
        {

        }

        /// <summary>
        /// num is set before the transaction opens, so a caller that catches the exception still
        /// sees the unpadded number that was drawn, and that number is not reused.
        /// </summary>
        public void insertEntity(DataSet entityData, out string num)
        {
            // The serial is taken outside the transaction below, so a rollback leaves a gap in the
            // sequence.
            num= EMaxValueDAO.GetMaxNo("E_CHECKREQUISITIONREPORT");
            // If GetMaxNo throws, the exception leaves unwrapped before any connection is opened,
            // and no rows are touched.
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            SingleTransaction trans = new SingleTransaction(entityConn);
            // Open and Begin sit outside the try, so their failures are not wrapped or rolled
            // back, while num already holds the drawn, unpadded serial.
            trans.Begin();

            try
            {
                // Padding happens inside the try, so a null serial fails at PadLeft with a
                // NullReferenceException that is rolled back and rethrown wrapped.
                ECheckRequisitionReportDAO ecrrDAO = new ECheckRequisitionReportDAO(entityConn);
                // Padded to ten characters: "123" becomes "0000000123". BILLID and FILEPATH both
                // use this padded form, and the out value returns it to the caller.
                num = num.PadLeft(10, '0');
                // Every row in the first table gets the same BILLID, whatever its row state, so
                // one call stores one bill even when the set holds several items.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // BeginEdit defers the row's change notifications and constraint checks until
                    // EndEdit; an Unchanged row loaded from the database becomes Modified after
                    // the edit, while an Added row stays Added.
                    row.BeginEdit();
                    row["BILLID"] =num;
                    // The path is the bill number, then the trimmed INHOSID, then the trimmed
                    // CHECKITEMNAME with no separator, e.g. "0000000123" + "A01" + "CT" gives
                    // "0000000123A01CT". A DBNull field yields an empty string here.
                    row["FILEPATH"] = num + row["INHOSID"].ToString().Trim() +row["CHECKITEMNAME"].ToString().Trim();
                    // Constraint checks deferred by BeginEdit run here; a violation throws inside
                    // the try, so the DAO is never called.
                    row.EndEdit();
                }
                // The DAO gets the whole DataSet, so tables beyond the first are passed along
                // without a BILLID; an empty first table still reaches the DAO and still consumes
                // a serial.
                ecrrDAO.insertEntity(entityData);

                trans.Commit();
            }
            catch (Exception comException)
            {
                // Rollback only affects the database: the rows keep the BILLID and FILEPATH
                // written above, and num keeps whatever value it had reached.
                trans.Rollback();			// 如果发生异常，回滚事务
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                // Close runs after either commit or rollback; on both paths the out parameter has
                // been assigned, because the serial was drawn first.
                entityConn.Close();
            }
        }



        /// <summary>
        /// Saves the set as it stands; BILLID and FILEPATH are not rebuilt, so editing INHOSID or
        /// CHECKITEMNAME leaves the stored path unchanged unless the caller sets it.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            SingleTransaction trans = new SingleTransaction(entityConn);
            trans.Begin();

            try
            {
                ECheckRequisitionReportDAO ecrrDAO = new ECheckRequisitionReportDAO(entityConn);
                ecrrDAO.updateEntity(entityData);

                trans.Commit();
            }
            catch (Exception comException)
            {
                trans.Rollback();			// 如果发生异常，回滚事务
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }
        /// <summary>
        /// The DAO's delete method receives the set inside a transaction, so a failure on any row
        /// undoes the rows removed before it in this call.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            SingleTransaction trans = new SingleTransaction(entityConn);
            trans.Begin();

            try
            {
                ECheckRequisitionReportDAO ecrrDAO = new ECheckRequisitionReportDAO(entityConn);
                ecrrDAO.deleteEntity(entityData);

                trans.Commit();
            }
            catch (Exception comException)
            {
                trans.Rollback();			// 如果发生异常，回滚事务
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                ECheckRequisitionReportDAO ecrrDAO = new ECheckRequisitionReportDAO(entityConn);
               
                // The return value is computed before the finally closes the connection, and a DAO
                // failure is wrapped instead of returning an empty DataSet.
                return ecrrDAO.FindByPrimaryKey(strKeyValue);

            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                ECheckRequisitionReportDAO ecrrDAO = new ECheckRequisitionReportDAO(entityConn);
                // The ArrayList of key values is passed to the DAO's overload unchanged.
                return ecrrDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        /// <summary>
        /// billID and checkType are passed unchanged; this two-argument form and the one-argument
        /// form call different DAO overloads.
        /// </summary>
        public DataSet FindCheckRequisitionReport(string billID, string checkType)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                ECheckRequisitionReportDAO ecrrDAO = new ECheckRequisitionReportDAO(entityConn);
                return ecrrDAO.FindCheckRequisitionReport(billID, checkType);
            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        /// <summary>
        /// Takes the same two arguments as FindCheckRequisitionReport but calls the DAO's _1
        /// method; any difference in the result comes from there.
        /// </summary>
        public DataSet FindCheckRequisitionReport_1(string billID, string checkType)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                ECheckRequisitionReportDAO ecrrDAO = new ECheckRequisitionReportDAO(entityConn);
                return ecrrDAO.FindCheckRequisitionReport_1(billID, checkType);
            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        /// <summary>
        /// Passes only the bill id to the DAO's one-argument overload.
        /// </summary>
        public DataSet FindCheckRequisitionReport(string billID)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                ECheckRequisitionReportDAO ecrrDAO = new ECheckRequisitionReportDAO(entityConn);
                return ecrrDAO.FindCheckRequisitionReport(billID);
            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        /// <summary>
        /// checkFlag goes to the DAO unchanged; within this class the only flag value written is 3,
        /// set by AuditEntity.
        /// </summary>
        public DataSet FindCheckRequisition(int checkFlag)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                ECheckRequisitionReportDAO ecrrDAO = new ECheckRequisitionReportDAO(entityConn);
                return ecrrDAO.FindCheckRequisition(checkFlag);
            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }
        /// <summary>
        /// Same flag as the one-argument form, plus inhosid passed unchanged to the two-argument
        /// DAO overload.
        /// </summary>
        public DataSet FindCheckRequisition(int checkFlag, string inhosid)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                ECheckRequisitionReportDAO ecrrDAO = new ECheckRequisitionReportDAO(entityConn);
                return ecrrDAO.FindCheckRequisition(checkFlag, inhosid);
            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }
        /// <summary>
        /// Report lookup by flag and inhosid; the parameters mirror FindCheckRequisition but go to
        /// the DAO's report query.
        /// </summary>
        public DataSet FindCheckReport(int checkFlag, string inhosid)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                ECheckRequisitionReportDAO ecrrDAO = new ECheckRequisitionReportDAO(entityConn);
                return ecrrDAO.FindCheckReport(checkFlag, inhosid);
            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }
        /// <summary>
        /// Flag-only report lookup, passed straight to the DAO.
        /// </summary>
        public DataSet FindCheckReport(int checkFlag)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                ECheckRequisitionReportDAO ecrrDAO = new ECheckRequisitionReportDAO(entityConn);
                return ecrrDAO.FindCheckReport(checkFlag);
            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        /// <summary>
        /// Before saving, every row's CHECKFLAG is set to 3 unconditionally, including rows already
        /// at 3; the DAO then writes the audited rows in the same transaction.
        /// </summary>
        public void AuditEntity(DataSet entityData)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            SingleTransaction trans = new SingleTransaction(entityConn);
            // Begin precedes the try, so a failure to start the transaction is not wrapped and
            // leaves the rows unedited.
            trans.Begin();

            try
            {
                ECheckRequisitionReportDAO ecrrDAO = new ECheckRequisitionReportDAO(entityConn);
                // Only the first table is edited; with no rows nothing is changed, yet the DAO is
                // still called and the transaction committed.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    row.BeginEdit();
                    row["CHECKFLAG"] = 3;
                    row.EndEdit();
                }
                // The DAO writes the edited rows on the same connection, so the flag change and
                // whatever else the DAO saves commit or roll back together.
                ecrrDAO.AuditEntity(entityData);

                trans.Commit();
            }
            catch (Exception comException)
            {
                trans.Rollback();			// 如果发生异常，回滚事务
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }
        /// <summary>
        /// inhosOfficeID is passed unchanged; no transaction is begun for this read.
        /// </summary>
        public DataSet FindCheckView(string inhosOfficeID)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                ECheckRequisitionReportDAO ecrrDAO = new ECheckRequisitionReportDAO(entityConn);
                return ecrrDAO.FindCheckView(inhosOfficeID);
            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        /// <summary>
        /// inHosid goes to the DAO as given, and its DataSet is returned after the finally has
        /// closed the connection.
        /// </summary>
        public DataSet FindCheckReportForERP(string inHosid)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                ECheckRequisitionReportDAO ecrrDAO = new ECheckRequisitionReportDAO(entityConn);
                return ecrrDAO.FindCheckReportForERP(inHosid);
            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        /// <summary>
        /// The time bounds and mark go to the DAO as given strings; their format is not checked
        /// here.
        /// </summary>
        public DataSet BookingPlan(string starttime, string endtime, string mark, string execofficeid)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                ECheckRequisitionReportDAO ecrrDAO = new ECheckRequisitionReportDAO(entityConn);
                // Arguments are forwarded in the order starttime, endtime, mark, execofficeid;
                // swapping any of these strings would still compile but would query something
                // else.
                return ecrrDAO.BookingPlan(starttime, endtime, mark, execofficeid);
            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        /// <summary>
        /// Unlike the other writes, this update and DeleteCheckInfo run without a
        /// SingleTransaction, so nothing here can roll them back if part of the DAO work fails.
        /// </summary>
        public void updateChecktype(string billid, string checktype, string schtime)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                ECheckRequisitionReportDAO ecrrDAO = new ECheckRequisitionReportDAO(entityConn);
                // billid, checktype and schtime are forwarded in that order; all three are
                // strings, so the compiler does not check the order.
                ecrrDAO.updateChecktype(billid, checktype, schtime);
            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }
        /// <summary>
        /// The four values, including the integer currentinhosmark, go to the DAO unchanged; which
        /// rows they select is decided there.
        /// </summary>
        public void DeleteCheckInfo(string parentNo, string childNo, string inhosid, int currentinhosmark)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                ECheckRequisitionReportDAO ecrrDAO = new ECheckRequisitionReportDAO(entityConn);
                ecrrDAO.DeleteCheckInfo(parentNo, childNo, inhosid, currentinhosmark);
            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        /// <summary>
        /// checkFlag, officeid and print are forwarded unchanged; print stays a string and is not
        /// converted here.
        /// </summary>
        public DataSet FindCheckRequisitionPrint(int checkFlag, string officeid, string print)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                ECheckRequisitionReportDAO ecrrDAO = new ECheckRequisitionReportDAO(entityConn);
                return ecrrDAO.FindCheckRequisitionPrint(checkFlag, officeid, print);
            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        /// <summary>
        /// Returns the DAO's integer result after committing; the commit happens even when that
        /// result is zero.
        /// </summary>
        public int UpdateCheckRequisitionPrint(string billID, string checkType, string print)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            SingleTransaction trans = new SingleTransaction(entityConn);
            // The transaction starts before the try; any exception inside the try is rolled back
            // before being wrapped.
            trans.Begin();
            try
            {
                ECheckRequisitionReportDAO ecrrDAO = new ECheckRequisitionReportDAO(entityConn);
                int _result = ecrrDAO.UpdateCheckRequisitionPrint(billID, checkType, print);
                // Commit comes before the return, so the count is handed back only after the
                // commit succeeds; if Commit throws, the result is discarded and the catch rolls
                // back.
                trans.Commit();
                return _result;
            }
            catch (Exception comException)
            {
                // Rollback undoes the DAO's work on this connection before the exception is
                // wrapped.
                trans.Rollback();			// 如果发生异常，回滚事务
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        /// <summary>
        /// Sets file name and path for one bill inside a transaction and returns the DAO's integer
        /// result once committed.
        /// </summary>
        public int UpdateFileNameAndFilePathByBillID(string filename, string filepath, string billID)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            SingleTransaction trans = new SingleTransaction(entityConn);
            trans.Begin();
            try
            {
                ECheckRequisitionReportDAO ecrrDAO = new ECheckRequisitionReportDAO(entityConn);
                // Argument order is filename, filepath, billID, matching the DAO call; all three
                // are strings, so a swapped order would still compile.
                int _result = ecrrDAO.UpdateFileNameAndFilePathByBillID(filename, filepath, billID);
                trans.Commit();
                return _result;
            }
            catch (Exception comException)
            {
                trans.Rollback();			// 如果发生异常，回滚事务
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        public DataSet FindCheckViewReport(string inhosid)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                ECheckRequisitionReportDAO ecrrDAO = new ECheckRequisitionReportDAO(entityConn);
                // inhosid is passed unchanged to the DAO's report-view query.
                return ecrrDAO.FindCheckViewReport(inhosid);
            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }

        public DataSet FindCheckitem(string ITEMID)
        {
            IDataAccess entityConn = DataAccessFactory.instance.CreateDataAccess();
            entityConn.Open();
            try
            {
                ECheckRequisitionReportDAO ecrrDAO = new ECheckRequisitionReportDAO(entityConn);
                // ITEMID is forwarded as given; the result set is whatever the DAO returns for it.
                return ecrrDAO.FindCheckitem(ITEMID);
            }
            catch (Exception comException)
            {
                throw new Sylatro.ExceptionManagement.LogonException(comException.Message, comException);
            }
            finally
            {
                entityConn.Close();
            }
        }


    }
}
