/*
 * Business layer over QuerySolutionDAO for query methods, saved query solutions, table and field
 * listings, and running SQL text or stored procedures. Each method opens its own connection, makes
 * one DAO call, and closes the connection in finally. Failures are rethrown as LogonException with
 * the original as inner exception. Only DeleteAMethod, SaveNewMethod, SaveEditMethod, SaveQuery
 * and DeleteAQuerySolution use a SingleTransaction, which they begin inside the try. Every other
 * method, including ExeNonQuery and ExecCustomUpdate, calls the DAO with no transaction from this
 * layer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// Holds no fields; no call depends on an earlier one, and no connection outlives a single
    /// method.
    /// </summary>
    public class QuerySolutionRules
    {
        public QuerySolutionRules()
        {
        }


        /// <summary>
        /// The SQL text is passed to the DAO unchanged, and the DAO's count is returned as is.
        /// </summary>
        public int GetRecordCounts(string sql)
        {

            // A new connection per call, so a count and a following paged query run on different
            // connections.
            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                QuerySolutionDAO dao = new QuerySolutionDAO(idac);
                return dao.GetRecordCounts(sql);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                idac.Close();
            }

        }

        /// <summary>
        /// Overload taking two field strings; both are forwarded unchanged, and only the parameter
        /// list sets it apart from the other ShowTbFlds.
        /// </summary>
        public DataSet ShowTbFlds(string fld, string fld_ch)
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                QuerySolutionDAO dao = new QuerySolutionDAO(idac);
                return dao.ShowTbFlds(fld, fld_ch);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                idac.Close();
            }

        }

        /// <summary>
        /// The two flags go straight to the DAO; this layer applies no logic of its own to haveAs
        /// or isManyTable.
        /// </summary>
        public DataSet ShowTbFlds(string table, bool haveAs, bool isManyTable)
        {
            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                QuerySolutionDAO dao = new QuerySolutionDAO(idac);
                return dao.ShowTbFlds(table, haveAs, isManyTable);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                idac.Close();
            }

        }

        /// <summary>
        /// Read-only listing with no transaction.
        /// </summary>
        public DataSet GetAllMethods()
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                QuerySolutionDAO dao = new QuerySolutionDAO(idac);
                return dao.GetAllMethods();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                idac.Close();
            }

        }

        /// <summary>
        /// Deletes one method by mid inside a transaction that commits only if the DAO call returns
        /// normally.
        /// </summary>
        public void DeleteAMethod(string mid)
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            SingleTransaction st = new SingleTransaction(idac);
            try
            {
                // Begin sits inside the try, so if it throws, the catch still calls Rollback and
                // the finally still closes the connection.
                st.Begin();
                QuerySolutionDAO dao = new QuerySolutionDAO(idac);
                dao.DeleteAMethod(mid);
                st.Commit();
            }
            catch (Exception ex)
            {
                // Rollback runs before the rethrow, so the caller receives the LogonException only
                // after the transaction has been undone.
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                idac.Close();
            }
        }

        /// <summary>
        /// Returns the DAO's answer. A database failure surfaces as a LogonException, never as
        /// false.
        /// </summary>
        public bool CheckIfHaveMethod(string mid)
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                QuerySolutionDAO dao = new QuerySolutionDAO(idac);
                return dao.CheckIfHaveMethod(mid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                idac.Close();
            }

        }

        /// <summary>
        /// Forwards all four strings unchanged in one transaction. It does not call
        /// CheckIfHaveMethod itself, so any duplicate check is left to the caller.
        /// </summary>
        public void SaveNewMethod(string mID, string mName, string comment, string detail)
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            SingleTransaction st = new SingleTransaction(idac);
            try
            {
                st.Begin();
                QuerySolutionDAO dao = new QuerySolutionDAO(idac);
                dao.SaveNewMethod(mID, mName, comment, detail);
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                idac.Close();
            }

        }

        /// <summary>
        /// Same parameters as SaveNewMethod but calls the DAO's edit path; each call commits
        /// separately.
        /// </summary>
        public void SaveEditMethod(string mID, string mName, string comment, string detail)
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            SingleTransaction st = new SingleTransaction(idac);
            try
            {
                st.Begin();
                QuerySolutionDAO dao = new QuerySolutionDAO(idac);
                dao.SaveEditMethod(mID, mName, comment, detail);
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                idac.Close();
            }

        }

        /// <summary>
        /// Returns the DAO's string for the given mid without checking or converting it.
        /// </summary>
        public string SelectAMethod(string mid)
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                QuerySolutionDAO dao = new QuerySolutionDAO(idac);
                return dao.SelectAMethod(mid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                idac.Close();
            }

        }

        /// <summary>
        /// Runs the SQL text through the DAO and returns its DataSet; no transaction is opened for
        /// it.
        /// </summary>
        public DataSet ExeAMentod(string sql)
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                QuerySolutionDAO dao = new QuerySolutionDAO(idac);
                return dao.ExeAMentod(sql);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                idac.Close();
            }

        }

        /// <summary>
        /// The procedure name and the parameter dictionary are both forwarded unchanged; names and
        /// values are not checked here.
        /// </summary>
        public DataSet ExcQueryProc(string procName, Dictionary<string, object> dic)
        {
            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                QuerySolutionDAO dao = new QuerySolutionDAO(idac);
                return dao.ExcQueryProc(procName, dic);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                idac.Close();
            }
        }

        /// <summary>
        /// Paged overload: startRecord, maxRecords and tableName go to the DAO exactly as given,
        /// with no range checks here.
        /// </summary>
        public DataSet ExeAMentod(string sql, int startRecord, int maxRecords, string tableName)
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                QuerySolutionDAO dao = new QuerySolutionDAO(idac);
                return dao.ExeAMentod(sql, startRecord, maxRecords, tableName);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                idac.Close();
            }

        }

        /// <summary>
        /// Listing call with no arguments and no transaction.
        /// </summary>
        public DataSet ShowTables()
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                QuerySolutionDAO dao = new QuerySolutionDAO(idac);
                return dao.ShowTables();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                idac.Close();
            }

        }

        /// <summary>
        /// Returns the DAO's DataSet of saved query solutions; the connection is closed before the
        /// caller uses it.
        /// </summary>
        public DataSet ShowAllQuerySolution()
        {
            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                QuerySolutionDAO dao = new QuerySolutionDAO(idac);
                return dao.ShowAllQuerySolution();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                idac.Close();
            }
        }

        /// <summary>
        /// Looks up one saved solution by qsName and returns the DAO's string result.
        /// </summary>
        public string ShowAQuerySolution(string qsName)
        {
            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                QuerySolutionDAO dao = new QuerySolutionDAO(idac);
                return dao.ShowAQuerySolution(qsName);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                idac.Close();
            }
        }

        /// <summary>
        /// Like CheckIfHaveMethod, a database error is thrown rather than reported as false.
        /// </summary>
        public bool CheckIfHaveQuery(string soluID)
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                QuerySolutionDAO dao = new QuerySolutionDAO(idac);
                return dao.CheckIfHaveQuery(soluID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                idac.Close();
            }

        }

        /// <summary>
        /// All five strings, including type, are forwarded unchanged and saved inside one
        /// transaction.
        /// </summary>
        public void SaveQuery(string type, string queryid, string queryname, string comment, string detail)
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            SingleTransaction st = new SingleTransaction(idac);
            try
            {
                // Begun inside the try, so a failure at Begin still reaches Rollback and the
                // closing finally.
                st.Begin();
                QuerySolutionDAO dao = new QuerySolutionDAO(idac);
                dao.SaveQuery(type, queryid, queryname, comment, detail);
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                idac.Close();
            }

        }

        /// <summary>
        /// Deletes one solution by qid; a failure rolls back and is rethrown as LogonException.
        /// </summary>
        public void DeleteAQuerySolution(string qid)
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            SingleTransaction st = new SingleTransaction(idac);
            try
            {
                st.Begin();
                QuerySolutionDAO dao = new QuerySolutionDAO(idac);
                dao.DeleteAQuerySolution(qid);
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                idac.Close();
            }

        }

        /// <summary>
        /// The command text and its Hashtable of parameters are passed through unchanged; the call
        /// is read-only here and opens no transaction.
        /// </summary>
        public DataSet ExeQuery(string commandText, Hashtable cmdHashTable)
        {
            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                QuerySolutionDAO dao = new QuerySolutionDAO(idac);
                return dao.ExeQuery(commandText, cmdHashTable);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                idac.Close();
            }
        }

        /// <summary>
        /// No SingleTransaction wraps this call, so this layer issues no rollback if the DAO fails;
        /// the affected-row count is returned as the DAO reports it.
        /// </summary>
        public int ExeNonQuery(string commandText, Hashtable cmdHashTable)
        {
            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                QuerySolutionDAO dao = new QuerySolutionDAO(idac);
                return dao.ExeNonQuery(commandText, cmdHashTable);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                idac.Close();
            }
        }

        /// <summary>
        /// Takes command text with no parameter table and returns the DAO's DataSet.
        /// </summary>
        public DataSet ExecCustomQuery(string commandText)
        {
            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                QuerySolutionDAO dao = new QuerySolutionDAO(idac);
                return dao.ExecCustomQuery(commandText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                idac.Close();
            }
        }

        /// <summary>
        /// Like ExeNonQuery, it runs without a transaction from this layer and returns the DAO's
        /// integer result.
        /// </summary>
        public int ExecCustomUpdate(string commandText)
        {
            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                QuerySolutionDAO dao = new QuerySolutionDAO(idac);
                return dao.ExecCustomUpdate(commandText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on both the success and the failure path, after the result or exception has
                // been produced.
                idac.Close();
            }
        }
        
    }
}
