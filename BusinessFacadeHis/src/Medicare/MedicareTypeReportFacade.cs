/*
 * Passes insurance-type report queries and DataSet edits to MedicareTypeReportRules, creating a
 * fresh rules object for each call. No state is kept between calls, so their order does not matter
 * at this level. Report parameters and DataSets travel unchanged, and results are returned as
 * given. Every failure is caught and rethrown as LogonException, with the original message and the
 * original exception inside.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.Remoting;
using Sylatro.ExceptionManagement;

using EntityData.His.Medicare;
using BusinessRules.His.Medicare;




namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// Being a MarshalByRefObject, the facade serves remoting callers by reference through a proxy
    /// rather than being copied to them.
    /// </summary>
    public class MedicareTypeReportFacade : MarshalByRefObject
    {
        public MedicareTypeReportFacade()
        {
        }


        #region 原来的功能：插入的方法、删除的方法和更新的方法

        //前台业务逻辑层
        public void insertEntity(DataSet entityData)
        {
            try
            {
                MedicareTypeReportRules rules = new MedicareTypeReportRules();
                rules.insertEntity(entityData);
            }
            catch (Exception e)
            {
                // A LogonException thrown by the rules layer is caught here too and nested inside
                // a new one, so the real cause may sit more than one InnerException deep.
                throw new LogonException(e.Message, e);
            }
        }

        //前台业务逻辑层
        public void updateEntity(DataSet entityData)
        {
            try
            {
                MedicareTypeReportRules rules = new MedicareTypeReportRules();
                rules.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        //前台业务逻辑层
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                MedicareTypeReportRules rules = new MedicareTypeReportRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        //业务逻辑层
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                // Overload choice is made at compile time: FindByPrimaryKey(null) goes to the
                // ArrayList form below, and only arguments whose static type is not ArrayList
                // reach this one.
                MedicareTypeReportRules rules = new MedicareTypeReportRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        //业务逻辑层        
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                MedicareTypeReportRules rules = new MedicareTypeReportRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion


        //统计结果
        public DataSet MedicareReport(string beginDate, string endDate, string medicareType)
        {
            try
            {
                MedicareTypeReportRules rules = new MedicareTypeReportRules();
                // beginDate and endDate stay strings here, with no parsing, range check or check
                // that begin comes before end, so null or empty values reach the rules unchanged.
                return rules.MedicareReport(beginDate, endDate, medicareType);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        //根据入院登记号查询医保信息
        public DataSet MedicareReportByInHosID(string inHosID, int currentInhosMark)
        {
            try
            {
                MedicareTypeReportRules rules = new MedicareTypeReportRules();
                // currentInhosMark is a plain int, so callers must supply a value; it is forwarded
                // exactly as given.
                return rules.MedicareReportByInHosID(inHosID,currentInhosMark);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


    }
}
