/*
 * Exposes infection report card operations by handing every call straight to a new
 * InfectionReportCardRules object. The class derives from MarshalByRefObject, so callers in
 * another application domain can reach it by reference. It keeps no fields, so nothing is shared
 * between calls and the methods can be called in any order. Arguments and results pass through
 * unchanged, and the facade adds no checks, so null or empty inputs reach the rules layer as
 * given. Any exception raised below is caught and rethrown as a LogonException carrying the
 * original message, with the original exception as its inner exception.
 */
using System;
using System.Data;
using BusinessRules.His.Infection;
namespace BusinessFacade.His.Infection
{
    /// <summary>
    /// 传染病增删改查
    /// </summary>
   public class InfectionReportCardFacade : MarshalByRefObject
    {
       #region 表增删改

       /// <summary>
       /// Forwards the whole DataSet to the rules layer for insertion. The facade neither validates
       /// nor inspects the tables or rows inside it.
       /// </summary>
       public void insertEntity(System.Data.DataSet entityData)
       {
           try
           {
               // A new rules object is built for each call. This keeps the facade stateless, so
               // nothing from an earlier call carries over into this one.
               InfectionReportCardRules rule = new InfectionReportCardRules();
               rule.insertEntity(entityData);
           }
           catch (Exception ex)
           {
               // The exception type is written out in full because this file does not import
               // Sylatro.ExceptionManagement. Callers still receive the same LogonException as
               // from the other facades.
               throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
           }
       }

       /// <summary>
       /// Follows the same pass-through pattern as insertEntity, but for saving changes. A failure
       /// reaches the caller only as LogonException, with the underlying error in InnerException.
       /// </summary>
       public void updateEntity(System.Data.DataSet entityData)
       {
           try
           {
               InfectionReportCardRules rule = new InfectionReportCardRules();
               rule.updateEntity(entityData);
           }
           catch (Exception ex)
           {
               throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
           }
       }
       /// <summary>
       /// Deletion is driven by the rows of the given DataSet, which go to the rules layer
       /// unchanged.
       /// </summary>
       public void deleteEntity(System.Data.DataSet entityData)
       {
           try
           {
               InfectionReportCardRules rule = new InfectionReportCardRules();
               rule.deleteEntity(entityData);
           }
           catch (Exception ex)
           {
               throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
           }
       }
       /// <summary>
       /// This overload takes a single key. Overloads are chosen by the argument's compile-time
       /// type, so an ArrayList held in an object variable lands here rather than in the ArrayList
       /// overload below.
       /// </summary>
       public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
       {
           try
           {
               InfectionReportCardRules rule = new InfectionReportCardRules();
               return rule.FindByPrimaryKey(strKeyValue);
           }
           catch (Exception ex)
           {
               throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
           }
       }

       /// <summary>
       /// This overload takes a composite key. The key parts travel as an ArrayList and are handed
       /// on in the caller's order, without inspection.
       /// </summary>
       public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
       {
           try
           {
               InfectionReportCardRules rule = new InfectionReportCardRules();
               return rule.FindByPrimaryKey(KeyValue);
           }
           catch (Exception ex)
           {
               throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
           }
       }


       /// <summary>
       /// Returns the DataSet from the rules layer directly, without filtering.
       /// </summary>
       public System.Data.DataSet FindAll()
       {
           try
           {
               InfectionReportCardRules rule = new InfectionReportCardRules();
               return rule.FindAll();
           }
           catch (Exception ex)
           {
               throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
           }
       }

       /// <summary>
       /// Deletes by key value rather than by DataSet rows. The key object is passed on untouched.
       /// </summary>
       public void DeleteByPrimaryKey(object strKeyValue)
       {
           try
           {
               InfectionReportCardRules rule = new InfectionReportCardRules();
               rule.DeleteByPrimaryKey(strKeyValue);
           }
           catch (Exception ex)
           {
               throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
           }
       }
       #endregion


       /// <summary>
       /// The five DataSets are passed by position, in the same order, to the rules InsertReport.
       /// Swapping two of them at a call site would still compile, because they share a type, so
       /// argument order at the call site matters.
       /// </summary>
       public void InsertReport(System.Data.DataSet infecctionData, System.Data.DataSet patientData, System.Data.DataSet sufferData, System.Data.DataSet sufOccupData, System.Data.DataSet sufILLData)
       {
           try
           {
               InfectionReportCardRules rule = new InfectionReportCardRules();
               rule.InsertReport(infecctionData, patientData, sufferData, sufOccupData, sufILLData);
           }
           catch (Exception ex)
           {
               throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
           }
       }
       /// <summary>
       /// Mirrors InsertReport for updates and takes the same five positional DataSet arguments.
       /// </summary>
       public void UpdateReport(System.Data.DataSet infecctionData, System.Data.DataSet patientData, System.Data.DataSet sufferData, System.Data.DataSet sufOccupData, System.Data.DataSet sufILLData)
       {
           try
           {
               InfectionReportCardRules rule = new InfectionReportCardRules();
               rule.UpdateReport(infecctionData, patientData, sufferData, sufOccupData, sufILLData);
           }
           catch (Exception ex)
           {
               throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
           }
       }
       /// <summary>
       /// The integer comes back from the rules layer unchanged. Any failure to obtain it arrives
       /// as LogonException, not as a special return value.
       /// </summary>
       public int FindMaxReportID()
       {
           try
           {
               InfectionReportCardRules rule = new InfectionReportCardRules();
               return rule.FindMaxReportID();
           }
           catch (Exception ex)
           {
               throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
           }
       }
       /// <summary>
       /// This is the integer overload. A call with a string argument resolves to the _DIAGNOSEID
       /// overload further down instead.
       /// </summary>
       public System.Data.DataSet FindAllReportCards(int sign)
       {
           try
           {
               InfectionReportCardRules rule = new InfectionReportCardRules();
               return rule.FindAllReportCards(sign);
           }
           catch (Exception ex)
           {
               throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
           }
       }

       /// <summary>
       /// The rid string is forwarded without trimming or null checks.
       /// </summary>
       public System.Data.DataSet FindEvery(string rid)
       {
           try
           {
               InfectionReportCardRules rule = new InfectionReportCardRules();
               return rule.FindEvery(rid);
           }
           catch (Exception ex)
           {
               throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
           }
       }
       /// <summary>
       /// The time range travels as strings and the facade does no conversion, so the format of
       /// beginTime and endTime is left to the rules layer.
       /// </summary>
       public System.Data.DataSet FindReportByInfectionType(int type, string beginTime, string endTime)
       {
           try
           {
               InfectionReportCardRules rule = new InfectionReportCardRules();
               return rule.FindReportByInfectionType(type, beginTime, endTime);
           }
           catch (Exception ex)
           {
               throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
           }
       }

       /// <summary>
       /// Unlike the type query above, this takes DateTime bounds. They are forwarded in the order
       /// illName, reportTime, rTime.
       /// </summary>
       public System.Data.DataSet FindReportInfectionByILLName(string illName, DateTime reportTime, DateTime rTime)
       {
           try
           {
               InfectionReportCardRules rule = new InfectionReportCardRules();
               return rule.FindReportInfectionByILLName(illName,reportTime,rTime);
           }
           catch (Exception ex)
           {
               throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
           }
       }

       /// <summary>
       /// The argument order here is beginTime, endTime, type, sign. This differs from
       /// FindReportByInfectionType, where type comes first.
       /// </summary>
       public System.Data.DataSet FindByTimeAndType(string beginTime, string endTime, int type, int sign)
       {
           try
           {
               InfectionReportCardRules rule = new InfectionReportCardRules();
               return rule.FindByTimeAndType(beginTime,endTime,type,sign);
           }
           catch (Exception ex)
           {
               throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
           }
       }

       /// <summary>
       /// 根据诊断id求出报卡
       /// </summary>
       /// <param name="_DIAGNOSEID">诊断id</param>
       /// <returns></returns>
       public System.Data.DataSet FindAllReportCards(string _DIAGNOSEID)
       {
           // A bare null argument also resolves to this overload, since null cannot convert to
           // int.
           try
           {
               InfectionReportCardRules rule = new InfectionReportCardRules();
               return rule.FindAllReportCards(_DIAGNOSEID);
           }
           catch (Exception ex)
           {
               throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
           }
       }


       /// <summary>
       /// 根据传染病住院病人流水号获取RID
       /// </summary>
       /// <param name="InHosID"></param>
       /// <returns></returns>
       public System.Data.DataSet FindRIDbyInHosID(string InHosID)
        {
            try
            {
                // The caught exception is named e here instead of ex, but it is wrapped in
                // LogonException in the same way as in the other methods.
                InfectionReportCardRules rule = new InfectionReportCardRules();
                return rule.FindRIDbyInHosID(InHosID);
            }
            catch (System.Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
    }
}
