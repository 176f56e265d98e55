/*
 * Serves nursing detail records kept in DataSets. It offers insert, update, delete, primary-key
 * lookup, and several queries that take an inpatient id with a single date, a date range, or one
 * or more in-hospital marks. Every method creates its own TendDetailRules object, passes its
 * arguments to the matching rules method unchanged, and returns that result as it is. The class
 * holds no state, so calls may come in any order. Any failure reaches the caller as a
 * LogonException whose inner exception is the original error.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Data;
using BusinessRules.His.Doctor;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Doctor {
    /// <summary>
    /// As a MarshalByRefObject, the facade can be called through a remoting proxy, and each call
    /// runs in the domain that owns the instance.
    /// </summary>
    public class TendDetailFacade:MarshalByRefObject
    {


        /// <summary>
        ///  插入数据
        /// </summary>
        /// <param name="entityData">将要插入的数据集</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // Building the rules object inside the try means a failure in its constructor is
                // also wrapped as a LogonException.
                TendDetailRules iTendDetailRules = new TendDetailRules();
                iTendDetailRules.insertEntity(entityData);
            }
            catch(Exception ex)
            {
                // Because the catch takes every Exception, an existing LogonException gets wrapped
                // again and adds one more level of inner exceptions.
                throw new LogonException(ex.Message,ex);
            }		
        
        }//End of insertEntity

        /// <summary>
        ///  更新数据
        /// </summary>
        /// <param name="entityData">输入数据集</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                TendDetailRules iTendDetailRules = new TendDetailRules();
                // The DataSet goes to the rules layer as is, and the facade does not check whether
                // it holds any changed rows.
                iTendDetailRules.updateEntity(entityData);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }		
        
        }//End of updateEntity

        /// <summary>
        ///  删除数据
        /// </summary>
        /// <param name="entityData">输入数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                TendDetailRules iTendDetailRules = new TendDetailRules();
                // Deletion works from the DataSet the caller passes in; no key or row is chosen in
                // this method.
                iTendDetailRules.deleteEntity(entityData);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }		
        
        }//End of deleteEntity

        /// <summary>
        /// 通过主键得到一个实体类
        /// </summary>
        /// <param name="strKeyValue">主键</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {

            try
            {          
                TendDetailRules iTendDetailRules = new TendDetailRules();
                // Any key value that is not statically typed as ArrayList lands here, including an
                // ArrayList stored in an object variable.
                return iTendDetailRules.FindByPrimaryKey(strKeyValue);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }	

        }//End of FindByPrimaryKey

        /// <summary>
        /// 通过主键得到一个实体类
        /// </summary>
        /// <param name="KeyValue">主键</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {

            try
            {          
                TendDetailRules iTendDetailRules = new TendDetailRules();
			    // This overload is chosen only when the argument's compile-time type is ArrayList.
			    return iTendDetailRules.FindByPrimaryKey(KeyValue);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }	

        }//End of FindByPrimaryKey

        /// <summary>
        /// 通过查询条件和参数得到描述病人体温的数据集
        /// </summary>
        /// <param name="inHosId">住院号</param>
        /// <param name="tendDate">护理日期</param>
        /// <param name="isInHos">是否在院</param>
        /// <returns></returns>
        public DataSet FindTendDetailInfoByInHosIdTendDate(string inHosId, string tendDate, bool isInHos)
        {

            try
            {          
                TendDetailRules iTendDetailRules = new TendDetailRules();
                // The date comes in as a string, so its format has to match whatever the rules
                // layer parses; nothing here converts or checks it.
                return iTendDetailRules.FindTendDetailInfoByInHosIdTendDate(inHosId, tendDate, isInHos);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }	

        }//End of FindTendDetailInfoByInHosIdTendDate

        /// <summary>
        /// 通过查询条件和参数得到描述病人体温的数据集
        /// </summary>
        /// <param name="inHosId">住院号</param>
        /// <param name="tendStartDate">开始日期</param>
        /// <param name="tendEndDate">结束日期</param>
        /// <returns></returns>
        public DataSet FindTendDetailInfoByInHosIdTendDate(string inHosId, DateTime tendStartDate, DateTime tendEndDate)
        {

            try
            {          
                TendDetailRules iTendDetailRules = new TendDetailRules();
                // This overload takes DateTime bounds instead of a string date. The facade passes
                // them unchanged, so nothing here enforces that the start comes before the end.
                return iTendDetailRules.FindTendDetailInfoByInHosIdTendDate(inHosId, tendStartDate, tendEndDate);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }	

        }//End of FindTendDetailInfoByInHosIdTendDate

        /// <summary>
        /// 通过查询条件和参数得到描述病人体温的数据集
        /// </summary>
        /// <param name="inHosId">住院号</param>
        /// <param name="currentInHosMark">在院标志</param>
        /// <returns></returns>
        public DataSet FindTendDetailInfoByInHosId(string inHosId, int currentInHosMark)
        {

            try
            {          
                TendDetailRules iTendDetailRules = new TendDetailRules();
                // The in-hospital mark here is a single int, whose accepted values are set by the
                // rules layer.
                return iTendDetailRules.FindTendDetailInfoByInHosId(inHosId, currentInHosMark);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }	

        }//End of FindTendDetailInfoByInHosId

        /// <summary>
        /// 通过查询条件和参数得到描述病人体温的数据集
        /// </summary>
        /// <param name="inHosId">住院号</param>
        /// <param name="currentInHosMark">在院标志</param>
        /// <returns></returns>
        public DataSet FindTendDetailInfoByInHosId(string inHosId, string[] currentInHosMark)
        {

            try
            {          
                TendDetailRules iTendDetailRules = new TendDetailRules();
                // The string-array overload lets one call cover several marks. A null or empty
                // array reaches the rules layer unchanged, because nothing in this method checks
                // it.
                return iTendDetailRules.FindTendDetailInfoByInHosId(inHosId, currentInHosMark);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }	

        }//End of FindTendDetailInfoByInHosId


        /// <summary>
        /// 查看病人的体温单项目、时间、格数记录
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="isInHos">是否在院</param>
        /// <returns></returns>
        public DataSet GetTendRecord(string inHosID, DateTime startTime, DateTime endTime, bool isInHos)
        {
            try
            {
                TendDetailRules iTendDetailRules = new TendDetailRules();
                // Combines a time window with the in-hospital flag and returns the rules result
                // directly, so the only other way out of this method is the wrapped exception
                // below.
                return iTendDetailRules.GetTendRecord(inHosID, startTime, endTime, isInHos);

            }
            catch (Exception ex)
            {
                // The message is copied onto the new exception, so callers that read only Message
                // see the same text as the original error.
                throw new LogonException(ex.Message, ex);
            }
        }

    }


}
