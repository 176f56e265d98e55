/*
 * Provides read queries for code-category, dictionary and system-setting data, plus a system
 * reset, each as a self-contained unit of work. Every method creates its own data-access object
 * from the factory, opens it, builds a SysInitialDAO over it and closes it in a finally block, so
 * no connection outlives a call and callers need no setup order. Any failure inside the try is
 * rethrown as LogonException with the original as inner exception. Only DealSysInitial runs in a
 * transaction, and it picks between the DAO routine and CLEARDBFRules by a system setting.
 */
using System;
using System.Data;
using EntityDAO.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using BusinessRules.His.ReportDesign;
using Sylatro.Framework.Common;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// SysInitialRules 的摘要说明。
    /// </summary>
    public class SysInitialRules
    {
        public SysInitialRules()
        {
        }

        #region 得到所有通用代码分类的数据
        /// <summary>
        /// 得到所有通用代码分类数据
        /// </summary>
        /// <returns>包含表的所有记录的Dataset</returns>
        public DataSet FindCommonNameType()
        {
            // Open is called before the try, so a failure to open escapes as the raw exception,
            // without LogonException wrapping and without reaching Close.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                SysInitialDAO dao = new SysInitialDAO(data);
                // The DataSet is filled before the finally block runs, so closing the connection
                // afterwards does not cut the read short.
                return dao.FindCommonNameType();
            }
            catch (Exception sysEx)
            {
                throw new LogonException(sysEx.Message, sysEx);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region 得到所有通过代码分类的数据
        /// <summary>
        /// 得到所有通过代码分类数据
        /// </summary>
        /// <returns>包含表的所有记录的Dataset</returns>
        public DataSet FindDicNameType()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                SysInitialDAO dao = new SysInitialDAO(data);
                return dao.FindDicNameType();
            }
            catch (Exception sysEx)
            {
                throw new LogonException(sysEx.Message, sysEx);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region 得到系统设置列表
        /// <summary>
        /// 得到系统设置列表
        /// </summary>
        /// <returns>包含表的所有记录的Dataset</returns>
        public DataSet FindSystem()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                SysInitialDAO dao = new SysInitialDAO(data);
                return dao.FindSystem();
            }
            catch (Exception sysEx)
            {
                throw new LogonException(sysEx.Message, sysEx);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region 得到通用项字典
        /// <summary>
        /// 得到通用项名称
        /// </summary>
        /// <returns></returns>
        public DataSet FindDicNameCommonName()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                SysInitialDAO dao = new SysInitialDAO(data);
                return dao.FindDicNameCommonName();
            }
            catch (Exception sysEx)
            {
                throw new LogonException(sysEx.Message, sysEx);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region 初始化系统设置
        /// <summary>
        /// 初始化系统设置
        /// </summary>
        /// <returns></returns>
        public string DealSysInitial(string v_vestsystem, string v_codetable, int ERR)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            // The transaction spans both branches below, so either reset path commits or rolls
            // back as one unit on this connection.
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                string result = string.Empty;
                // The trimmed default value picks the path: " 0 " trims to "0" and selects the DAO
                // routine, while any other value selects CLEARDBFRules; a null DefaultValue throws
                // here, inside the try, and is rolled back and wrapped.
                string methods = SystemInfo.SystemConfigs["统计报表调用模式"].DefaultValue.Trim();
                SysInitialDAO dao = new SysInitialDAO(data);
                if (methods == "0")
                {
                    // ERR is used only on this path, and the DAO's string is returned unchanged.
                    result = dao.DealSysInitial(v_vestsystem, v_codetable, ERR);
                }
                else
                {
                    // This path trims both codes and returns the constant "0" once SystemReset
                    // completes without throwing; a null code makes Trim throw, which the catch
                    // rolls back.
                    CLEARDBFRules rule = new CLEARDBFRules();
                    rule.SystemReset(data, v_vestsystem.Trim(), v_codetable.Trim());
                    result = "0";
                }
                // Commit precedes the return, so the caller receives a result only after the
                // changes are committed.
                tran.Commit();
                return result;
            }
            catch (Exception sysEx)
            {
                tran.Rollback();
                throw new LogonException(sysEx.Message, sysEx);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
    }
}
