/*
 * Gives callers one entry point for building and running ad hoc queries: listing tables and their
 * fields, counting and running SQL text, calling a stored procedure, running commands with
 * parameters, and storing, loading and deleting saved methods and query solutions. Every method
 * creates a fresh QuerySolutionRules, forwards its arguments unchanged and returns that object's
 * result, so SQL text and ids reach the rules layer exactly as the caller built them. Any
 * exception, whether thrown while constructing the rules object or during the call, is rethrown as
 * a LogonException carrying the original message and the original as inner exception. No state is
 * kept between calls.
 */
using System;
using System.Collections.Generic;
using Sylatro.ExceptionManagement;
using System.Data;
using System.Collections;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Derives from MarshalByRefObject, so a caller in another application domain works through a
    /// proxy and each call runs where this object lives.
    /// </summary>
    public class QuerySolutionFacade : MarshalByRefObject
    {
        /// <summary>
        /// Nothing to initialise, since no method relies on instance state.
        /// </summary>
        public QuerySolutionFacade()
        {
        }

        /// <summary>
        /// 取得SQL语句的数据行数
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public int GetRecordCounts(string sql)
        {
            try
            {
                QuerySolutionRules rules = new QuerySolutionRules();
                // The sql text goes through unchanged, and the int comes straight back from
                // QuerySolutionRules.GetRecordCounts.
                return rules.GetRecordCounts(sql);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 列出表中的中英文对照字段名
        /// </summary>
        /// <returns></returns>
        public DataSet ShowTbFlds(string fld, string fld_ch)
        {
            try
            {
                QuerySolutionRules rules = new QuerySolutionRules();
                // A call with two strings binds to this overload; the three-argument overload
                // below takes a table name and two flags instead.
                return rules.ShowTbFlds(fld, fld_ch);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        

        /// <summary>
        /// 列出table表的所有字段
        /// </summary>
        /// <returns></returns>
        public DataSet ShowTbFlds(string table,bool haveAs,bool isManyTable)
        {
            try
            {
                QuerySolutionRules rules = new QuerySolutionRules();
                // haveAs and isManyTable are passed straight through; their effect on the returned
                // field list is applied entirely in QuerySolutionRules.
                return rules.ShowTbFlds(table,haveAs,isManyTable);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 列出任务列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllMethods()
        {
            try
            {
                QuerySolutionRules rules = new QuerySolutionRules();
                // Same name as MethodsFacade.GetAllMethods, but the data comes from
                // QuerySolutionRules.
                return rules.GetAllMethods();
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除选择的方法
        /// </summary>
        /// <param name="mid"></param>
        public void DeleteAMethod(String mid)
        {
            try
            {
                QuerySolutionRules rules = new QuerySolutionRules();
                // No existence check happens here before deleting; a caller that wants one must
                // call CheckIfHaveMethod itself.
                rules.DeleteAMethod(mid);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 检查实际执行方法中是否包括前台填写的方法
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        public bool CheckIfHaveMethod(String mid)
        {
            try
            {
                QuerySolutionRules rules = new QuerySolutionRules();
                // A failure during the check surfaces as a LogonException, not as a false result.
                return rules.CheckIfHaveMethod(mid);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保存新的方法
        /// </summary>
        /// <param name="mID"></param>
        /// <param name="mName"></param>
        /// <param name="comment"></param>
        /// <param name="detail"></param>
        public void SaveNewMethod(String mID, String mName, String comment, String detail)
        {
            try
            {
                QuerySolutionRules rules = new QuerySolutionRules();
                // SaveNewMethod and SaveEditMethod take the same four strings in the same order;
                // which one the caller invokes is what chooses between adding and editing.
                rules.SaveNewMethod(mID, mName, comment, detail);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保存编辑后的方法
        /// </summary>
        /// <param name="mID"></param>
        /// <param name="mName"></param>
        /// <param name="comment"></param>
        /// <param name="detail"></param>
        public void SaveEditMethod(String mID, String mName, String comment, String detail)
        {
            try
            {
                QuerySolutionRules rules = new QuerySolutionRules();
                // Edit counterpart of SaveNewMethod, with mID, mName, comment and detail forwarded
                // in that order.
                rules.SaveEditMethod(mID, mName, comment, detail);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 取得方法的方法体
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        public String SelectAMethod(String mid)
        {
            try
            {
                QuerySolutionRules rules = new QuerySolutionRules();
                // The method body comes back as a single string, which a caller can then pass as
                // the sql argument of ExeAMentod or ExeAMethod.
                return rules.SelectAMethod(mid);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 执行方法体并返回结果
        /// </summary>
        /// <param name="method"></param>
        /// <returns></returns>
        public DataSet ExeAMentod(String sql)
        {
            try
            {
                QuerySolutionRules rules = new QuerySolutionRules();
                // Single-argument form runs the whole text; the paged form further down reaches a
                // four-argument ExeAMentod on the rules object.
                return rules.ExeAMentod(sql);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 执行方法体并返回结果
        /// </summary>
        /// <param name="method"></param>
        /// <returns></returns>
        public DataSet ExcQueryProc(String procName, Dictionary<String, Object> dic)
        {
            try
            {
                QuerySolutionRules rules = new QuerySolutionRules();
                // The dictionary supplies the procedure's inputs keyed by name; keys and values
                // are forwarded unchanged, and a null or empty dictionary is not checked here.
                return rules.ExcQueryProc(procName, dic);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 执行方法体并返回结果
        /// </summary>
        /// <param name="method"></param>
        /// <returns></returns>
        public DataSet ExeAMethod(String sql, int startRecord, int maxRecords, String tableName)
        {
            try
            {
                QuerySolutionRules rules = new QuerySolutionRules();
                // The public name is ExeAMethod, but it forwards to the four-argument
                // QuerySolutionRules.ExeAMentod, passing startRecord, maxRecords and tableName in
                // that order.
                return rules.ExeAMentod(sql, startRecord, maxRecords, tableName);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 列出所有表
        /// </summary>
        /// <returns></returns>
        public DataSet ShowTables()
        {
            try
            {
                QuerySolutionRules rules = new QuerySolutionRules();
                // The table names returned here are what ShowTbFlds can then be asked about.
                return rules.ShowTables();
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 列出所有查询方案
        /// </summary>
        /// <returns></returns>
        public DataSet ShowAllQuerySolution()
        {
            try
            {
                QuerySolutionRules rules = new QuerySolutionRules();
                // Returns every saved query solution; ShowAQuerySolution fetches one of them as a
                // string.
                return rules.ShowAllQuerySolution();
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 列出选取的查询方案
        /// </summary>
        /// <param name="qs"></param>
        /// <returns></returns>
        public String ShowAQuerySolution(String qsName)
        {
            try
            {
                QuerySolutionRules rules = new QuerySolutionRules();
                // qsName selects the solution, and the result is a single string rather than a
                // DataSet.
                return rules.ShowAQuerySolution(qsName);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 检查是否已有此查询方案
        /// </summary>
        /// <param name="qsSolu"></param>
        /// <returns></returns>
        public bool CheckIfHaveQuery(String soluID)
        {
            try
            {
                QuerySolutionRules rules = new QuerySolutionRules();
                // SaveQuery does not call this check itself, so a caller must test soluID first if
                // a duplicate matters.
                return rules.CheckIfHaveQuery(soluID);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保存查询方案
        /// </summary>
        /// <param name="qs"></param>
        /// <returns></returns>
        public void SaveQuery(String type, String queryid, String queryname, String comment, String detail)
        {
            try
            {
                QuerySolutionRules rules = new QuerySolutionRules();
                // All five strings are forwarded in the order received; this facade has no
                // separate edit method for query solutions, unlike methods.
                rules.SaveQuery(type, queryid, queryname, comment, detail);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除查询方案
        /// </summary>
        /// <param name="qsName"></param>
        public void DeleteAQuerySolution(String qid)
        {
            try
            {
                QuerySolutionRules rules = new QuerySolutionRules();
                // Takes the solution id, while ShowAQuerySolution looks a solution up by name.
                rules.DeleteAQuerySolution(qid);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询带参数的查询
        /// </summary>
        /// <param name="commandText">原始SQL语句，带参数占位符，值为文本 $0$,$1$...</param>
        /// <param name="cmdHashTable">参数HASH存储</param>
        /// <returns></returns>
        public DataSet ExeQuery(string commandText, Hashtable cmdHashTable)
        {
            try
            {
                QuerySolutionRules rules = new QuerySolutionRules();
                // The command text and its parameter table are forwarded together; no placeholder
                // substitution is done in this facade.
                return rules.ExeQuery(commandText, cmdHashTable);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 执行带参数的增删改
        /// </summary>
        /// <param name="commandText">原始SQL语句，带参数占位符，值为文本 $0$,$1$...</param>
        /// <param name="cmdHashTable">参数HASH存储</param>
        /// <returns></returns>
        public int ExeNonQuery(string commandText, Hashtable cmdHashTable)
        {
            try
            {
                QuerySolutionRules rules = new QuerySolutionRules();
                // The int from QuerySolutionRules.ExeNonQuery is returned as is, and a database
                // error arrives as a LogonException instead.
                return rules.ExeNonQuery(commandText, cmdHashTable);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 返回指定的数据集，通常为SQL语句的查询结果
        /// </summary>
        /// <param name="commandText"></param>
        /// <returns></returns>
        public DataSet ExecCustomQuery(string commandText)
        {
            try
            {
                QuerySolutionRules rules = new QuerySolutionRules();
                // Plain-text counterpart of ExeQuery, with no parameter table; the command reaches
                // the rules layer exactly as given.
                return rules.ExecCustomQuery(commandText);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 返回受影响的行数
        /// </summary>
        /// <param name="commandText"></param>
        /// <returns></returns>
        public int ExecCustomUpdate(string commandText)
        {
            try
            {
                QuerySolutionRules rules = new QuerySolutionRules();
                // Plain-text counterpart of ExeNonQuery; the returned int comes straight from
                // QuerySolutionRules.ExecCustomUpdate.
                return rules.ExecCustomUpdate(commandText);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

    }
}
