/*
 * Serves report queries to remote callers. It lists stored procedures, reads one procedure's
 * parameters, runs a procedure with named inputs and outputs, and loads offices and a fee summary.
 * Each method creates its own ReportSolutionRules, forwards the arguments unchanged and returns
 * the rules' DataSet, so there is no shared state. The procedure list and parameter list give data
 * a caller can use to build ExecStoredProc arguments, but nothing here enforces that order. Every
 * failure is rethrown as LogonException wrapping the original.
 */
using System;
using System.Data;
using System.Collections;

using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common {

    /// <summary>
    /// 报表查询方案fascade
    /// </summary>
    public class ReportSolutionFacade : MarshalByRefObject {

        public ReportSolutionFacade() { }

        /// <summary>
        /// 得到所有存储过程名称列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllStoredProcedure() {
            try {
                ReportSolutionRules rule = new ReportSolutionRules();
                return rule.GetAllStoredProcedure();
            } catch (Exception e) {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 得到当当存储过程（specificName）参数列表
        /// </summary>
        /// <param name="specificName">存储过程名称</param>
        /// <returns></returns>
        public DataSet GetStroredProcedureParams(string specificName) {
            try {
                ReportSolutionRules rule = new ReportSolutionRules();
                return rule.GetStroredProcedureParams(specificName);
            } catch (Exception e) {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 执行相应的存储过程
        /// </summary>
        /// <param name="storedProc">存储过程名称</param>
        /// <param name="keys">域的名称</param>
        /// <param name="inParamList">输入参数列表</param>
        /// <param name="outParamList">输出参数列表</param>
        /// <returns></returns>
        public DataSet ExecStoredProc(string storedProc, ArrayList keys, System.Collections.Hashtable inParamList, System.Collections.Hashtable outParamList) {
            // Hashtable is serializable rather than MarshalByRefObject, so when this facade is
            // called through remoting the rules receive copies of inParamList and outParamList,
            // and changes made to those copies do not reach the remote caller.
            try {
                ReportSolutionRules rule = new ReportSolutionRules();
                return rule.ExecStoredProc(storedProc, keys, inParamList, outParamList);
            } catch (Exception e) {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取科室信息
        /// </summary>
        /// <returns></returns>
        public DataSet LoadOffices() {
            try {
                ReportSolutionRules rule = new ReportSolutionRules();
                return rule.LoadOffices();
            } catch (Exception e) {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 得到偏方管理的费用汇总信息
        /// </summary>
        /// <param name="inParamList"></param>
        /// <returns></returns>
        public DataSet GetLeechdomPayMoney(Hashtable inParamList) {
            // The Hashtable is forwarded as is; which keys it holds is not checked at this layer.
            try {
                ReportSolutionRules rule = new ReportSolutionRules();
                return rule.GetLeechdomPayMoney(inParamList);
            } catch (Exception e) {
                throw new LogonException(e.Message, e);
            }
        }

    }
}
