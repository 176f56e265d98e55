/*
 * Passes settlement record upkeep, last-time and settle-date queries, and per-operator clinic and
 * inpatient checks to ReckonAccountsRules, with one new rules object for each call. No fields are
 * kept, so every method stands alone and the facade sets no order among the checks or the updates.
 * Any sequence a caller needs must be kept by that caller. Strings, ints and DataSets go through
 * without parsing or validation, and results come back untouched. Apart from ReturnSystemDateTime,
 * which reads the clock itself, every failure comes from the rules layer and is rethrown as a
 * LogonException wrapping the original.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;
using BusinessRules.His.Common;
namespace BusinessFacade.His.Common
{
    /// <summary>
    /// 实现与统计管理相关的外观
    /// </summary>
    public class ReckonAccountsFacade:MarshalByRefObject
    {
        /// <summary>
        /// 功能:增加统计明细日期对象入Data的表中
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(System.Data.DataSet entityData,int day)
        {
            try
            {
                ReckonAccountsRules rules=new ReckonAccountsRules();
                // The day count goes to the rules layer as given. Zero or negative values are not
                // rejected here.
                rules.insertEntity(entityData,day);
            }
            catch(Exception ex)
            {
                throw new LogonException( ex.Message, ex);
            }
        }

        /// <summary>
        /// 功能:根据统计明细日期业务对象更新数据库中相应的记录
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                ReckonAccountsRules rules=new ReckonAccountsRules();
                rules.updateEntity(entityData);
            }
            catch(Exception ex)
            {
                throw new LogonException( ex.Message,ex);
            }
        }		

        /// <summary>
        /// 功能:根据DataSet类型的数据对象删除统计明细日期对象,删除统计提供的药品/卫材明细中记录的一个结帐日期
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                ReckonAccountsRules rules=new ReckonAccountsRules();
                
                // Only the rules call decides which rows of entityData are removed. The facade
                // does not read the DataSet.
                rules.deleteEntity(entityData);
                
            }
            catch(Exception ex)
            {
                throw new LogonException( ex.Message,ex);
            }
        }

        /// <summary>
        /// 功能:根据需求中的主键值类型检索相关的记录号
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                ReckonAccountsRules rules=new ReckonAccountsRules();
                // The choice between the two FindByPrimaryKey overloads is made at compile time
                // from the argument's static type. An ArrayList stored in an object variable
                // therefore lands here, not in the ArrayList overload.
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch(Exception ex)
            {
                throw new LogonException( ex.Message,ex);
            }
        }

        /// <summary>
        /// 功能:根据需求中的主键值类型检索相关的记录号
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                ReckonAccountsRules rules=new ReckonAccountsRules();
                // The list object is passed on without being copied or checked for emptiness.
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch(Exception ex)
            {
                throw new LogonException( ex.Message,ex);
            }
        }


        /// <summary>
        /// 功能:根据需求中的主键值类型检索相关的记录
        /// </summary>
        /// <param name="operatorid"></param>
        /// <param name="settletype"></param>
        /// <returns></returns>
        public string FindLastTime(string operatorid, string settletype)
        {
            try
            {
                ReckonAccountsRules rules = new ReckonAccountsRules();
                // The string comes back exactly as the rules layer returns it. No DateTime parsing
                // is done here, so a caller that needs a date value must parse the string itself.
                return rules.FindLastTime(operatorid, settletype);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 同一时间内只能有一个人在某种类型下机架
        /// </summary>
        /// <param name="settleOperator"></param>
        /// <returns></returns>
        public bool CanSysLockAccountOfClinic(string settleOperator)
        {
            try
            {
                ReckonAccountsRules rules = new ReckonAccountsRules();
                // The clinic and inpatient checks go to separate rules methods and the facade does
                // not combine them. A caller that needs both answers must make two calls.
                return rules.CanSysLockAccountOfClinic(settleOperator);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 同一时间内只能有一个人在某种类型下机架
        /// </summary>
        /// <param name="settleOperator"></param>
        /// <returns></returns>
        public bool CanSysLockAccountOfInpatient(string settleOperator)
        {
            try
            {
                ReckonAccountsRules rules = new ReckonAccountsRules();
                return rules.CanSysLockAccountOfInpatient(settleOperator);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Passes the operator ID to the clinic lock-state query on a new rules object and returns
        /// its bool unchanged. Failures are wrapped like the rest of the class.
        /// </summary>
        public bool QueryLockAccountStateOfClinic(string strOperator)
        {
            try
            {
                ReckonAccountsRules rules = new ReckonAccountsRules();
                return rules.QueryLockAccountStateOfClinic(strOperator);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// The inpatient counterpart of the method above, with the same forwarding and wrapping.
        /// </summary>
        public bool QueryLockAccountStateOfInpatient(string strOperator)
        {
            try
            {
                ReckonAccountsRules rules = new ReckonAccountsRules();
                return rules.QueryLockAccountStateOfInpatient(strOperator);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Passes the operator ID to the clinic charge check and returns the rules result directly.
        /// Whether the answer is true or false is decided wholly in the rules layer.
        /// </summary>
        public bool CanChargeAccountOfClinic(string strOperator)
        {
            try
            {
                ReckonAccountsRules rules = new ReckonAccountsRules();
                return rules.CanChargeAccountOfClinic(strOperator);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The inpatient counterpart of the clinic charge check above. The only difference is the
        /// rules method it calls.
        /// </summary>
        public bool CanChargeAccountOfInpatient(string strOperator)
        {
            try
            {
                ReckonAccountsRules rules = new ReckonAccountsRules();
                return rules.CanChargeAccountOfInpatient(strOperator);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }



        /// <summary>
        /// 功能:根据需求中的操作员检索出配制记帐的信息
        /// </summary>
        /// <param name="operatorID"></param>
        /// <param name="Settletype"></param>
        /// <returns></returns>
        public System.Data.DataSet GetChargeAccount(string operatorID, string Settletype)
        {
            try
            {
                ReckonAccountsRules rules = new ReckonAccountsRules();
                // Both strings reach the rules call unchanged. An empty or null settle type is not
                // replaced with a default here.
                return rules.GetChargeAccount(operatorID, Settletype);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 功能:获取全部的统计明细日期对象记录
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet FindAllSettleDate(string Days, string Settletype)
        {
            try
            {
                ReckonAccountsRules rules = new ReckonAccountsRules();
                // Days arrives as a string and is passed on as text. Any conversion to a number,
                // and what happens when that conversion fails, is left to the rules call.
                return rules.FindAllSettleDate(Days, Settletype);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 功能:根据用户输入的条件查询统记的时间
        /// </summary>
        /// <param name="operatorid"></param>
        /// <param name="settletype"></param>
        /// <returns></returns>
        public System.Data.DataSet FindAllSettle(string operatorid, string settletype)
        {
            try
            {
                ReckonAccountsRules rules = new ReckonAccountsRules();
                // Takes the same operator and settle-type pair as FindLastTime and
                // GetOneAccountTime, but returns rows as a DataSet instead of a single string.
                return rules.FindAllSettle(operatorid, settletype);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取系统时间
        /// </summary>
        /// <returns></returns>
        public DateTime ReturnSystemDateTime()
        {
            try
            {
                // No rules object is created here. The value is the local clock of the process
                // running this method; when the facade is reached through a remoting proxy, that
                // is the hosting process, not the caller.
                return DateTime.Now;
            }
            catch (Exception ex)
            {
                // Rethrows in the same LogonException form as every other method in this class.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获得统计管理的最后的统计时间
        /// </summary>
        /// <param name="operatorID"></param>
        /// <param name="settletype"></param>
        /// <returns></returns>
        public String GetOneAccountTime(string operatorID, string settletype)
        {
            try
            {
                ReckonAccountsRules rules = new ReckonAccountsRules();
               // Returns the rules layer's string unchanged. FindLastTime takes the same two
               // arguments but calls a different rules method.
               return rules.GetOneAccountTime(operatorID, settletype);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }


        }
        
    }
}
