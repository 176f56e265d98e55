/*
 * Passes each ward query or update straight to a new MobileDoctorRules instance and returns the
 * DataSet or int it yields, adding no logic of its own. Methods that share a name differ only in
 * which date, count or patient arguments they take. Each overload maps one to one onto a rules
 * overload of the same shape, and the compile-time argument list picks which one runs. No field is
 * shared between calls, so the methods need no call order. Every method rethrows any exception as
 * a LogonException that keeps the same message and holds the original as InnerException.
 */
using System;
using System.Collections.Generic;
using SystemFramework.NewCommon;
using BusinessRules.His.MobileDoctor;
using Sylatro.ExceptionManagement;
using System.Data;
using EntityData.His.MobileDoctor;

namespace BusinessFacade.His.MobileDoctor
{
    /// <summary>
    /// The methods here call no inherited member. Each builds its own rules object, so nothing is
    /// cached or reused from one call to the next.
    /// </summary>
    public class MobileDoctorFacade : BusinessFacadeBase
    {
        
        /// <summary>
        /// OFFICEID is forwarded as given, with no null or empty check. Whatever an unknown office
        /// yields comes from the rules layer.
        /// </summary>
        public DataSet GetInHosPatientByMedord(string OFFICEID)
        {
            try
            {
                MobileDoctorRules r = new MobileDoctorRules();
                  return r.GetInHosPatientByMedord(OFFICEID);
            }
            catch (Exception ex)
            {
                // This wrapping is repeated in every method below. The rules exception's type and
                // stack trace stay reachable through InnerException, while callers catch only
                // LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }     
       
        /// <summary>
        /// The first four parameters are all strings and are forwarded in order, so swapping
        /// INHOSID and INHOSTIMES still compiles but sends the wrong values.
        /// </summary>
        public DataSet GetInHosMEDORDCHECK(string INHOSID, string INHOSTIMES, string MEDORDTYPE, string PARENTNO, DateTime OPERATETIME, int EXECTIMES)
        {
            try
            {
                MobileDoctorRules rules = new MobileDoctorRules();
                return rules.GetInHosMEDORDCHECK(INHOSID, INHOSTIMES, MEDORDTYPE, PARENTNO, OPERATETIME, EXECTIMES);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        ///  不需要执行时间
        /// </summary>
         public DataSet GetInHosMEDORDCHECK(string INHOSID, string INHOSTIMES, string MEDORDTYPE, string PARENTNO, int EXECTIMES)
        {
            try
            {
                MobileDoctorRules rules = new MobileDoctorRules();
                return rules.GetInHosMEDORDCHECK(INHOSID , INHOSTIMES , MEDORDTYPE , PARENTNO,  EXECTIMES );
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        
       
         /// <summary>
         /// 获取指定时间你的定制的护理报表
         /// </summary>
         /// <param name="InhosID">住院号</param>
         /// <param name="TRUEOPERATEDATE">时间</param>
         public DataSet GetExecReportByDate(string InhosID, DateTime TRUEOPERATEDATE)
         {
             try
             {
                 MobileDoctorRules rules = new MobileDoctorRules();
                 return rules.GetExecReportByDate(InhosID, TRUEOPERATEDATE);
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }
         /// <summary>
         /// Adds ExecType to the two-argument form. No default is supplied here, so a caller
         /// without a type must use the overload above.
         /// </summary>
         public DataSet GetExecReportByDate(string InhosID, DateTime TRUEOPERATEDATE,string ExecType)
         {
             try
             {
                 MobileDoctorRules rules = new MobileDoctorRules();
                 return rules.GetExecReportByDate(InhosID, TRUEOPERATEDATE, ExecType);
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }
        
         /// <summary>
         /// 获取某个科室的病人所有信息
         /// </summary>
         public DataSet GetAllPatientInfoByOfficeID(string officeID)
         {
             try
             {
                 MobileDoctorRules rules = new MobileDoctorRules();
                 return rules.GetAllPatientInfoByOfficeID(officeID);
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }

         /// <summary>
         /// Looks up by InHosNo alone. An unmatched number gets whatever the rules layer returns,
         /// since no empty-result handling happens here.
         /// </summary>
         public DataSet FindInHosInfo(string InHosNo)
         {
             try
             {
                 MobileDoctorRules rules = new MobileDoctorRules();
                 return rules.FindInHosInfo(InHosNo);
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }

         /// <summary>
         /// 获取到进针到市场都存在的医嘱
         /// </summary>
         public DataSet GetCheckYp(string InHosID, int InhosTimes, string ParentNo, int Exectimes, DateTime Operatetime)
         {
             try
             {
                 MobileDoctorRules rules = new MobileDoctorRules();
                 return rules.GetCheckYp(InHosID, InhosTimes, ParentNo, Exectimes, Operatetime);
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }

         /// <summary>
         /// 获取长期的完全执行药品
         /// </summary>
         public DataSet GetCheckYp(string InHosID, int InhosTimes, string ParentNo, int Exectimes)
         {
             try
             {
                 MobileDoctorRules rules = new MobileDoctorRules();
                 return rules.GetCheckYp(InHosID, InhosTimes, ParentNo, Exectimes);
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }

         /// <summary>
         /// 获取临时的完全执行药品
         /// </summary>
         public DataSet GetCheckTempYp(string InHosID, int InhosTimes, string ParentNo, int Exectimes)
         {
             try
             {
                 MobileDoctorRules rules = new MobileDoctorRules();
                 return rules.GetCheckTempYp(InHosID, InhosTimes, ParentNo, Exectimes);
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }


                 /// <summary>
         /// 设置检查发药情况
         /// </summary>
         public void SetCheckInfo(List<string> entity, bool iscomplete)
         {
             try
             {
                 MobileDoctorRules rules = new MobileDoctorRules();
                 rules.SetCheckInfo(entity, iscomplete);
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }
     


         /// <summary>
         /// 获取检查项目信息
         /// </summary>
         public DataSet GetCheckitemInfo(string CHECKOFFICEID)
         {
             try
             {
                 MobileDoctorRules rules = new MobileDoctorRules();
                 return rules.GetCheckitemInfo(CHECKOFFICEID);
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }

         /// <summary>
         /// Update and Insert below both return the rules layer's int without checking or altering
         /// it. The caller alone decides what a zero or negative value means.
         /// </summary>
         public int Update(CheckItemsData entity)
         {
             try
             {
                 MobileDoctorRules rules = new MobileDoctorRules();
                 return rules.Update(entity);
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }

         public int Insert(CheckItemsData entity)
         {
             try
             {
                 MobileDoctorRules rules = new MobileDoctorRules();
                 return rules.Insert(entity);
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }

         /// <summary>
         /// Differs from FindTransfusionOffice only in taking a patient id as the first argument
         /// instead of an office id. medtype and geshi are passed through as ints with no range
         /// check, and starttime is not compared with endtimes.
         /// </summary>
         public DataSet FindTransfusionInhosid(string inhosid, DateTime starttime, DateTime endtimes, int medtype, int geshi)
         {
             try
             {
                 MobileDoctorRules rules = new MobileDoctorRules();
                 return rules.FindTransfusionInhosid(inhosid, starttime, endtimes, medtype, geshi);
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }


         public DataSet FindTransfusionOffice(string officeid, DateTime starttime, DateTime endtimes, int medtype, int geshi)
         {
             try
             {
                 MobileDoctorRules rules = new MobileDoctorRules();
                 return rules.FindTransfusionOffice(officeid, starttime, endtimes, medtype, geshi);
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }

         /// <summary>
         /// Takes no arguments, so its result depends only on what the rules layer reads at call
         /// time. The same holds for FindAllNotStop below.
         /// </summary>
         public DataSet FindAllOperator()
         {
             try
             {
                 MobileDoctorRules rules = new MobileDoctorRules();
                 return rules.FindAllOperator();
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }
         public DataSet FindAllNotStop()
         {
             try
             {
                 MobileDoctorRules rules = new MobileDoctorRules();
                 return rules.FindAllNotStop();
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }

         /// <summary>
         /// type and inputid are both strings and are forwarded in that order. Nothing here limits
         /// which type values are allowed, so an unknown one reaches the rules layer as is.
         /// </summary>
         public DataSet SupperFindAllInfo(string type, string inputid)
         {
             try
             {
                 MobileDoctorRules rules = new MobileDoctorRules();

                 return rules.SupperFindAllInfo(type, inputid);
               
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }

         /// <summary>
         /// The times arrive as strings, not DateTime. Their format is whatever the rules layer
         /// parses, and no conversion or validation happens here.
         /// </summary>
         public DataSet FindAllVeinDroppingBillFromMedOrdByOfficeV3(string inHosOfficeId, string state, string startTime, string endTime)
         {
             try
             {
                 MobileDoctorRules rules = new MobileDoctorRules();
                 return rules.FindAllVeinDroppingBillFromMedOrdByOfficeV3(inHosOfficeId, state, startTime, endTime);

             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }

         }

         /// <summary>
         ///  住院条码
         /// </summary>
         public DataSet FindAllVeinDroppingBillFromMedOrdByInhosIDV3(string inHosId, string state, string startTime, string endTime)
         {
             try
             {
                 MobileDoctorRules rules = new MobileDoctorRules();
                 return rules.FindAllVeinDroppingBillFromMedOrdByInhosIDV3(inHosId, state, startTime, endTime);

             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }

          /// <summary>
          /// TENDDATE selects this overload. The two-argument form below forwards only INHOSID and
          /// CURRENTINHOSMARK, and the rules layer decides what the missing date means.
          /// </summary>
          public DataSet GetCTENDDETAIL(string INHOSID  , int CURRENTINHOSMARK,DateTime TENDDATE)
         {
             try
             {
                 MobileDoctorRules rules = new MobileDoctorRules();
                 return rules.GetCTENDDETAIL(INHOSID , CURRENTINHOSMARK,TENDDATE);
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }

          public DataSet GetCTENDDETAIL(string INHOSID  , int CURRENTINHOSMARK)
         {
             try
             {
                 MobileDoctorRules rules = new MobileDoctorRules();
                 return rules.GetCTENDDETAIL(INHOSID , CURRENTINHOSMARK);
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }

          /// <summary>
          /// Single-date form. The overload below takes a start and an end date instead, and the
          /// argument count alone decides which one runs.
          /// </summary>
          public DataSet GetRuLiang(string INHOSID, DateTime EXECDATE)
         {
             try
             {
                 MobileDoctorRules rules = new MobileDoctorRules();
                 return rules.GetRuLiang(INHOSID, EXECDATE);
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }
          public DataSet GetRuLiang(string INHOSID, DateTime STAEXECDATE, DateTime ENDEXECDATE)
          {
              try
              {
                  MobileDoctorRules rules = new MobileDoctorRules();
                  return rules.GetRuLiang(INHOSID, STAEXECDATE, ENDEXECDATE);
              }
              catch (Exception ex)
              {
                  throw new LogonException(ex.Message, ex);
              }
          }


          /// <summary>
          /// Six arguments, including the bool iszy and the int tendType, are forwarded
          /// positionally. startTime and endTime are not compared here, so an inverted range
          /// reaches the rules layer unchanged.
          /// </summary>
          public DataSet GetTendRecord(string inHosID, int INHOSTIMES, bool iszy, DateTime startTime, DateTime endTime, int tendType)
         {
             try
             {
                 MobileDoctorRules rules = new MobileDoctorRules();
                 return rules.GetTendRecord( inHosID,  INHOSTIMES,  iszy,  startTime,  endTime,  tendType);
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }

          public DataSet GetTEMPIRRRESULT(string INHOSID)
         {
             try
             {
                 MobileDoctorRules rules = new MobileDoctorRules();
                 return rules.GetTEMPIRRRESULT(INHOSID);
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }

          /// <summary>
          /// GetMEDORDBK and GetMEDORDBKData below take the same single argument but call separate
          /// rules methods. One cannot be swapped for the other without changing what comes back.
          /// </summary>
          public DataSet GetMEDORDBK(string INHOSID)
          {

              try
              {
                  MobileDoctorRules rules = new MobileDoctorRules();
                  return rules.GetMEDORDBK(INHOSID);
              }
              catch (Exception ex)
              {
                  throw new LogonException(ex.Message, ex);
              }

          }

          public DataSet GetMEDORDBKData(string INHOSID)
          {
              try
              {
                  MobileDoctorRules rules = new MobileDoctorRules();
                  return rules.GetMEDORDBKData(INHOSID);
              }
              catch (Exception ex)
              {
                  throw new LogonException(ex.Message, ex);
              }
          }

          public DataSet GetCTENDRECORDOPERATORID(string INHOSID, DateTime TENDDATE)
          {
              try
              {
                  MobileDoctorRules rules = new MobileDoctorRules();
                  return rules.GetCTENDRECORDOPERATORID(INHOSID, TENDDATE);
              }
              catch (Exception ex)
              {
                  throw new LogonException(ex.Message, ex);
              }
          }

          public DataSet GetMTENDASSISTANT()
          {
              try
              {
                  MobileDoctorRules rules = new MobileDoctorRules();
                  return rules.GetMTENDASSISTANT();
              }
              catch (Exception ex)
              {
                  throw new LogonException(ex.Message, ex);
              }
          }

          /// <summary>
          /// Overload that forwards an ID. The parameterless form above calls the rules overload
          /// without it.
          /// </summary>
          public DataSet GetMTENDASSISTANT(string ID)
          {
              try
              {
                  MobileDoctorRules rules = new MobileDoctorRules();
                  return rules.GetMTENDASSISTANT(ID);
              }
              catch (Exception ex)
              {
                  throw new LogonException(ex.Message, ex);
              }
          }

          /// <summary>
          /// The delete, add and update methods for ASSISTANT return the rules layer's int
          /// untouched. Failures reach the caller as LogonException rather than as a special return
          /// value.
          /// </summary>
          public int DeleteASSISTANT(string ID)
          {
              try
              {
                  MobileDoctorRules rules = new MobileDoctorRules();
                  return rules.DeleteASSISTANT(ID);
              }
              catch (Exception ex)
              {
                  throw new LogonException(ex.Message, ex);
              }
          }
          /// <summary>
          /// Unlike UpdateASSISTANT below, this takes no ID but does take OPERATORID. Adding
          /// therefore records who acted, while updating names the row to change.
          /// </summary>
          public int AddASSISTANT(string SPELLNO, string NAME, string CONTENT, string OPERATORID)
          {
              try
              {
                  MobileDoctorRules rules = new MobileDoctorRules();
                  return rules.AddASSISTANT(SPELLNO, NAME, CONTENT, OPERATORID);
              }
              catch (Exception ex)
              {
                  throw new LogonException(ex.Message, ex);
              }
          }

          public int UpdateASSISTANT(string ID, string SPELLNO, string NAME, string CONTENT)
          {
              try
              {
                  MobileDoctorRules rules = new MobileDoctorRules();
                  return rules.UpdateASSISTANT(ID, SPELLNO, NAME, CONTENT);
              }
              catch (Exception ex)
              {
                  throw new LogonException(ex.Message, ex);
              }
          }
          /// <summary>
          /// A single time selects this overload. The one below takes a start and an end time, and
          /// nothing here checks their order.
          /// </summary>
          public DataSet GetMTENDRECORDISSUM(string INHOSID, DateTime time)
          {
              try
              {
                  MobileDoctorRules rules = new MobileDoctorRules();
                  return rules.GetMTENDRECORDISSUM(INHOSID, time);
              }
              catch (Exception ex)
              {
                  throw new LogonException(ex.Message, ex);
              }
          }
          public DataSet GetMTENDRECORDISSUM(string INHOSID, DateTime STATENDTIME, DateTime ENDTENDTIME)
          {
              try
              {
                  MobileDoctorRules rules = new MobileDoctorRules();
                  return rules.GetMTENDRECORDISSUM(INHOSID, STATENDTIME, ENDTENDTIME);
              }
              catch (Exception ex)
              {
                  throw new LogonException(ex.Message, ex);
              }
          }

          /// <summary>
          /// deloperatorid is forwarded together with inhosid and tendtime. Callers get back the
          /// rules layer's int as their only result.
          /// </summary>
          public int DeleteMTENDRECORD(string inhosid, DateTime tendtime, string deloperatorid)
          {
              try
              {
                  MobileDoctorRules rules = new MobileDoctorRules();
                  return rules.DeleteMTENDRECORD(inhosid, tendtime, deloperatorid);
              }
              catch (Exception ex)
              {
                  throw new LogonException(ex.Message, ex);
              }
          }
          public DataSet GetINHOSRECORDTJByOFFICEID(string OFFICEID)
          {
              try
              {
                  MobileDoctorRules rules = new MobileDoctorRules();
                  return rules.GetINHOSRECORDTJByOFFICEID(OFFICEID);
              }
              catch (Exception ex)
              {
                  throw new LogonException(ex.Message, ex);
              }
          }

          /// <summary>
          /// The office, date, LONGTEMPTYPE and patient id are forwarded in order. LONGTEMPTYPE is
          /// passed as a plain int with no check on its value.
          /// </summary>
          public DataSet GetINFUSIONCANCEL(string OFFICEID, DateTime EXECDATE, int LONGTEMPTYPE, string INHOSID)
          {
              try
              {
                  MobileDoctorRules rules = new MobileDoctorRules();
                  return rules.GetINFUSIONCANCEL(OFFICEID, EXECDATE, LONGTEMPTYPE, INHOSID);
              }
              catch (Exception ex)
              {
                  throw new LogonException(ex.Message, ex);
              }
          }


          /// <summary>
          /// The Cz, Kf, Jd, Zs and Ps methods below each come in two forms: one with INHOSID as
          /// the third argument and one without it. Which form is called depends only on whether a
          /// patient id is passed. type and the two times are forwarded unchanged, with no check on
          /// their order.
          /// </summary>
          public DataSet GetCzByOFFICEID(string OFFICEID, int type, string INHOSID,DateTime statime ,DateTime endtime )
          {
              try
              {
                  MobileDoctorRules rules = new MobileDoctorRules();
                  return rules.GetCzByOFFICEID(OFFICEID, type, INHOSID, statime, endtime);
              }
              catch (Exception ex)
              {
                  throw new LogonException(ex.Message, ex);
              }
          }
          public DataSet GetCzByOFFICEID(string OFFICEID, int type,DateTime statime ,DateTime endtime)
          {
              try
              {
                  MobileDoctorRules rules = new MobileDoctorRules();
                  return rules.GetCzByOFFICEID(OFFICEID, type, statime, endtime);
              }
              catch (Exception ex)
              {
                  throw new LogonException(ex.Message, ex);
              }
          }

          public DataSet GetKfByOFFICEID(string OFFICEID, int type, string INHOSID,DateTime statime,DateTime endtime)
          {
              try
              {
                  MobileDoctorRules rules = new MobileDoctorRules();
                  return rules.GetKfByOFFICEID(OFFICEID, type, INHOSID,statime,endtime);
              }
              catch (Exception ex)
              {
                  throw new LogonException(ex.Message, ex);
              }
          }
          public DataSet GetKfByOFFICEID(string OFFICEID, int type,DateTime statime,DateTime endtime)
          {
              try
              {
                  MobileDoctorRules rules = new MobileDoctorRules();
                  return rules.GetKfByOFFICEID(OFFICEID, type ,statime,endtime);
              }
              catch (Exception ex)
              {
                  throw new LogonException(ex.Message, ex);
              }
          }
          public DataSet GetJdByOFFICEID(string OFFICEID, int type, string INHOSID, DateTime statime, DateTime endtime)
          {
              try
              {
                  MobileDoctorRules rules = new MobileDoctorRules();
                  return rules.GetJdByOFFICEID(OFFICEID, type, INHOSID, statime, endtime);
              }
              catch (Exception ex)
              {
                  throw new LogonException(ex.Message, ex);
              }
          }

          public DataSet GetJdByOFFICEID(string OFFICEID, int type, DateTime statime, DateTime endtime)
          {
              try
              {
                  MobileDoctorRules rules = new MobileDoctorRules();
                  return rules.GetJdByOFFICEID(OFFICEID, type, statime, endtime);
              }
              catch (Exception ex)
              {
                  throw new LogonException(ex.Message, ex);
              }
          }

          public DataSet GetZsByOFFICEID(string OFFICEID, int type, string INHOSID, DateTime statime, DateTime endtime)
          {
              try
              {
                  MobileDoctorRules rules = new MobileDoctorRules();
                  return rules.GetZsByOFFICEID(OFFICEID, type, INHOSID, statime, endtime);
              }
              catch (Exception ex)
              {
                  throw new LogonException(ex.Message, ex);
              }
          }

          public DataSet GetZsByOFFICEID(string OFFICEID, int type, DateTime statime, DateTime endtime)
          {
              try
              {
                  MobileDoctorRules rules = new MobileDoctorRules();
                  return rules.GetZsByOFFICEID(OFFICEID, type, statime, endtime);
              }
              catch (Exception ex)
              {
                  throw new LogonException(ex.Message, ex);
              }
          }

          public DataSet GetPsByOFFICEID(string OFFICEID, int type, string INHOSID, DateTime statime, DateTime endtime)
          {
              try
              {
                  MobileDoctorRules rules = new MobileDoctorRules();
                  return rules.GetPsByOFFICEID(OFFICEID, type, INHOSID, statime, endtime);
              }
              catch (Exception ex)
              {
                  throw new LogonException(ex.Message, ex);
              }
          }


          public DataSet GetPsByOFFICEID(string OFFICEID, int type, DateTime statime, DateTime endtime)
          {
              try
              {
                  MobileDoctorRules rules = new MobileDoctorRules();
                  return rules.GetPsByOFFICEID(OFFICEID, type, statime, endtime);
              }
              catch (Exception ex)
              {
                  throw new LogonException(ex.Message, ex);
              }
          }

          /// <summary>
          /// Takes only INHOSID and returns the rules layer's DataSet unchanged. It follows the
          /// same exception wrapping as every other method here.
          /// </summary>
          public DataSet GetINHOSTIMESByINHOSID(string INHOSID)
          {
              try
              {
                  MobileDoctorRules rules = new MobileDoctorRules();
                  return rules.GetINHOSTIMESByINHOSID(INHOSID);
              }
              catch (Exception ex)
              {
                  throw new LogonException(ex.Message, ex);
              }
          }

    }
}
