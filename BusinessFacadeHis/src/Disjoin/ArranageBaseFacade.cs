/*
 * Serves outpatient scheduling data by forwarding each call to ArranageBaseRules and returning its
 * DataSet or int unchanged. The class derives from MarshalByRefObject and declares no constructor,
 * so the compiler's public parameterless one is used and instances can be called by reference
 * across remoting boundaries. Every method creates its own rules object inside a try block, so no
 * state carries from one call to the next. Any failure comes back as a LogonException with the
 * original exception attached. The FindAll and FindBaseArranageInfo overloads differ only in how
 * many filter strings they pass on.
 */
using System;
using System.Collections;
using System.Data;

using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.Disjoin
{
    /// <summary>
    /// 门诊排班相关模块的Facade类
    /// </summary>
    public class ArranageBaseFacade : MarshalByRefObject
    {
        public void insertEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Disjoin.ArranageBaseRules rules = new BusinessRules.His.Disjoin.ArranageBaseRules();
                rules.insertEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public void updateEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Disjoin.ArranageBaseRules rules = new BusinessRules.His.Disjoin.ArranageBaseRules();
                rules.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Disjoin.ArranageBaseRules rules = new BusinessRules.His.Disjoin.ArranageBaseRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Disjoin.ArranageBaseRules rules = new BusinessRules.His.Disjoin.ArranageBaseRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Disjoin.ArranageBaseRules rules = new BusinessRules.His.Disjoin.ArranageBaseRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Disjoin.ArranageBaseRules rules = new BusinessRules.His.Disjoin.ArranageBaseRules();
                return rules.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// officeId is forwarded unchanged; a null or empty value is not redirected to the
        /// parameterless FindAll.
        /// </summary>
        public DataSet FindAll(string officeId)
        {
            try
            {
                BusinessRules.His.Disjoin.ArranageBaseRules rules = new BusinessRules.His.Disjoin.ArranageBaseRules();
                return rules.FindAll(officeId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Returns the rules layer's int, whereas updateEntity returns nothing.
        /// </summary>
        public int UpdateArrangeBase(DataSet entityData)
        {
            // The starting 0 is never returned. On success it is replaced by the rules result, and
            // on failure the catch throws, so a caller that sees 0 got it from the rules layer.
            int iResult = 0;
            try
            {
                BusinessRules.His.Disjoin.ArranageBaseRules rules = new BusinessRules.His.Disjoin.ArranageBaseRules();
                // For example, if the rules layer returns 3, iResult becomes 3 and that value is
                // returned at once.
                iResult = rules.UpdateArrangeBase(entityData);
                return iResult;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查找出门诊医生坐诊
        /// </summary>
        /// <returns></returns>
        public DataSet Find()
        {
            try
            {
                BusinessRules.His.Disjoin.ArranageBaseRules rules = new BusinessRules.His.Disjoin.ArranageBaseRules();
                return rules.Find();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询当天可以预约的医生
        /// </summary>
        /// <param name="workType"></param>
        /// <param name="weekNum"></param>
        /// <param name="Bespokemax"></param>
        /// <param name="expertspcialnum"></param>
        /// <returns></returns>
        public DataSet FindBaseArranageInfo(string weekNum, string workType, string doctorID, string Bespokemax, string expertspcialnum, string FLAG, string REGISTMAX)
        {
            try
            {
                BusinessRules.His.Disjoin.ArranageBaseRules rules = new BusinessRules.His.Disjoin.ArranageBaseRules();
                // All seven values are strings, the counts and FLAG included. They are forwarded
                // in signature order: weekNum, workType, doctorID, Bespokemax, expertspcialnum,
                // FLAG, REGISTMAX. The compiler cannot catch two swapped arguments.
                return rules.FindBaseArranageInfo(weekNum, workType, doctorID, Bespokemax, expertspcialnum, FLAG, REGISTMAX);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询初始诊疗信息
        /// </summary>
        /// <param name="weekNum">星期</param>
        /// <param name="workType">时段</param>
        /// <param name="doctorID">医生编码</param>
        /// <returns></returns>
        public DataSet FindBaseArranageInfo(string weekNum, string workType, string doctorID)
        {
            try
            {
                BusinessRules.His.Disjoin.ArranageBaseRules rules = new BusinessRules.His.Disjoin.ArranageBaseRules();
                // This overload passes only weekNum, workType and doctorID. The overload is chosen
                // by argument count, so passing any of the extra filters requires all seven.
                return rules.FindBaseArranageInfo(weekNum, workType, doctorID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
      
    }
}
