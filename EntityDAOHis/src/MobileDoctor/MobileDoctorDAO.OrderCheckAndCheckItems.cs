/*
 * Reads and writes nurse check records and infusion-room check items for inpatient medical orders
 * through the shared data accessor field data, and builds the execution lists used for drip and
 * related satisfaction details. GetCheckTempYp and GetCheckitemInfo fill a new DataSet and close
 * data in a finally block, so each call leaves the connection closed whether it succeeds or fails.
 * SetCheckInfo writes one C_MEDORD_CHECK row from a positional string list, and Update and Insert
 * write C_MEDORD_CHECKITEM rows from a CheckItemsData entity. FindTransfusionInhosid picks one of
 * three SQL texts by order type and then appends an optional filter and an ORDER BY clause.
 */
using System;
using System.Collections.Generic;
using EntityData.His.MobileDoctor;
using Sylatro.Data;
using System.Data;
using Sylatro.ExceptionManagement;
namespace EntityDAO.His.MobileDoctor
{
   public partial class MobileDoctorDAO
   {
       /// <summary>
       /// 根据入院ID 入院次数及执行次数 获得医嘱执行数据(静滴，输血摸杀钉)
       /// </summary>
       /// <param name="InHosID"></param>
       /// <param name="InhosTimes"></param>
       /// <param name="Exectimes"></param>
       /// <returns></returns>
       public DataSet GetCheckTempYp(string InHosID, int InhosTimes,string ParentNo, int Exectimes)
       {
           // Any failure, including a non-numeric ParentNo, is rethrown as a plain Exception that
           // carries only the original message.
           try
           {
               string strSql = "";
               DataSet tempds = new DataSet();

               // The inner query joins temporary orders to their execution rows and to the drug
               // record on detail account and item number, and keeps only orders whose invalid
               // mark is 0. GROUP BY folds repeated execution rows that share the same order,
               // dose, exec type and drug state into one row. The LEFT JOIN keeps rows that have
               // no matching frequency, and those rows get a null PERFORMFREQ.
               strSql = " SELECT D.*,C.PERFORMFREQ,LEECHDOMSTATE,SENDLEECHDOMMARK FROM (  SELECT  A.MEDORDTYPE,Z.PARENTNO,A.MEDORD,Z.EXECTIMES,A.DOSE,A.DOSEUNIT,A.DOSECOUNT,Z.EXECTYPE ,A.FREQID,Q.LEECHDOMSTATE,Q.SENDLEECHDOMMARK  FROM C_TEMPMEDORD A ,C_TEMPMEDORDEXEC Z,H_INHOSLEECHDOM_RECORD Q  WHERE  A.INHOSID = Z.INHOSID AND A.CURRENTINHOSMARK=Z.CURRENTINHOSMARK  AND A.PARENTNO = Z.PARENTNO AND A.CHILDNO=Z.CHILDNO AND A.INVALIDMARK = 0  AND Z.INHOSID=Q.INHOSID AND Z.CURRENTINHOSMARK=Q.CURRENTINHOSMARK  AND Z.DETAILACCOUNTID=Q.DETAILACCOUNTID AND Z.ITEMID=Q.LEECHDOMNO  AND Z.INHOSID=:INHOSID AND Z.CURRENTINHOSMARK=:CURRENTINHOSMARK  AND Z.PARENTNO=:PARENTNO AND Z.EXECTIMES=:EXECTIMES  GROUP BY A.MEDORDTYPE,Z.PARENTNO,A.MEDORD,Z.EXECTIMES,A.DOSE,A.DOSEUNIT,A.DOSECOUNT,Z.EXECTYPE,A.FREQID,Q.LEECHDOMSTATE,Q.SENDLEECHDOMMARK  ) D LEFT JOIN C_PERFORMFREQ C ON  D.FREQID=C.FREQID ";
               QueryParameterCollection parameters = new QueryParameterCollection(1);
               parameters.Add(":INHOSID", InHosID);
               parameters.Add(":CURRENTINHOSMARK", InhosTimes);
               // ParentNo arrives as a string but is bound as an int, so a value such as "12"
               // binds as 12 and a non-numeric value throws a FormatException before any query
               // runs.
               parameters.Add(":PARENTNO", Convert.ToInt32(ParentNo));
               parameters.Add(":EXECTIMES", Exectimes);
               // The result table is named C_LTMEDORDEXEC even though the query reads
               // temporary-order tables, so callers must look it up by that name.
               data.ExecuteDataset(strSql, parameters, tempds, "C_LTMEDORDEXEC");
               return tempds;
           }
           catch (System.Exception e)
           {
               throw new Exception(e.Message);
           }
           finally
           {
               // This runs after the DataSet has been filled, so the returned data stays usable
               // after the connection is closed.
               data.Close();
           }
       }

       /// <summary>
       /// 医嘱校对,发药
       /// </summary>
       /// <param name="entity"></param>
       public void SetCheckInfo(List<string> entity, string operatorType,bool iscomplete)
       {
           // entity is read by position. 0 is MEDORDTYPE, 1 is INHOSID, 2 is INHOSTIMES, 3 is
           // PARENTNO, 4 is OPERATETIME, 5 is EXECTIMES and 6 is CHECKID. Indexes 7 to 10 are the
           // four operator ids, 11 to 14 are CHECKTIME1 to CHECKTIME4, and 15 is CHECKITEM. The
           // add branch reads all 16 entries, and the update branch reads indexes 0 to 14.
           try
           {
               int returnValue = 0;
               string strSql = string.Empty;
               QueryParameterCollection parameters;

               // operatorType is compared case-sensitively. Any value other than "add" or "update"
               // runs no statement and returns without an error.
               if (operatorType == "add")
               {
                   strSql = "INSERT INTO C_MEDORD_CHECK (CHECKID,INHOSID,INHOSTIMES,MEDORDTYPE,PARENTNO,OPERATETIME,CHECKOPERATORID1,CHECKOPERATORID2,CHECKOPERATORID3,CHECKOPERATORID4,CHECKTIME1,CHECKTIME2,CHECKTIME4,CHECKITEM,CHECKSTATE,CHECKTIME3,EXECTIMES) VALUES (@CHECKID,@INHOSID,@INHOSTIMES,@MEDORDTYPE,@PARENTNO,@OPERATETIME,@CHECKOPERATORID1,@CHECKOPERATORID2,@CHECKOPERATORID3,@CHECKOPERATORID4,@CHECKTIME1,@CHECKTIME2,@CHECKTIME4,@CHECKITEM,@CHECKSTATE,@CHECKTIME3,@EXECTIMES)";
                   parameters = new QueryParameterCollection();
                   parameters.Add("@CHECKID", entity[6]);
                   parameters.Add("@INHOSID", entity[1]);
                   // Convert.ToInt32 returns 0 for a null string and throws on text that is not a
                   // number. Convert.ToDateTime returns DateTime.MinValue for a null string.
                   parameters.Add("@INHOSTIMES", Convert.ToInt32(entity[2]));
                   parameters.Add("@MEDORDTYPE", entity[0]);
                   parameters.Add("@PARENTNO", Convert.ToInt32(entity[3]));
                   parameters.Add("@OPERATETIME", Convert.ToDateTime(entity[4]));
                   parameters.Add("@CHECKOPERATORID1", entity[7]);
                   parameters.Add("@CHECKOPERATORID2", entity[8]);
                   parameters.Add("@CHECKOPERATORID3", entity[9]);
                   parameters.Add("@CHECKOPERATORID4", entity[10]);
                   // An empty or null time string binds as a null parameter rather than being
                   // converted. For example, entity[11] = "" stores no CHECKTIME1, while
                   // "2020-01-01 08:00" stores that time.
                   if (string.IsNullOrEmpty(entity[11]))
                   {
                       parameters.Add("@CHECKTIME1", null);
                   }
                   else
                   {
                       parameters.Add("@CHECKTIME1", Convert.ToDateTime(entity[11]));
                   }
                   if (string.IsNullOrEmpty(entity[12]))
                   {
                       parameters.Add("@CHECKTIME2", null);
                   }
                   else
                   {
                       parameters.Add("@CHECKTIME2", Convert.ToDateTime(entity[12]));
                   }
                   if (string.IsNullOrEmpty(entity[13]))
                   {
                       parameters.Add("@CHECKTIME3", null);
                   }
                   else
                   {
                       parameters.Add("@CHECKTIME3", Convert.ToDateTime(entity[13]));
                   }
                   if (string.IsNullOrEmpty(entity[14]))
                   {
                       parameters.Add("@CHECKTIME4", null);
                   }
                   else
                   {
                       parameters.Add("@CHECKTIME4", Convert.ToDateTime(entity[14]));
                   }
                   parameters.Add("@CHECKITEM", entity[15]);
                   // iscomplete is stored as an int flag, where true writes CHECKSTATE 1 and false
                   // writes 0.
                   if (iscomplete)
                   {
                       parameters.Add("@CHECKSTATE", 1);
                   }
                   else
                   {
                       parameters.Add("@CHECKSTATE", 0);
                   }
                   parameters.Add("@EXECTIMES", Convert.ToInt32(entity[5]));
                   returnValue = data.ExecuteNonQuery(strSql, parameters);
                   // A count of zero or less is turned into a LogonException. The catch below then
                   // wraps it once more, keeping the same message.
                   if (returnValue <= 0)
                   {
                       throw new LogonException("插入数据失败");
                   }
               }
               else if (operatorType == "update")
               {
                   // The row is found by CHECKID from entity[6]. CHECKITEM is not in the SET list,
                   // so an update keeps the check item that was stored when the row was inserted.
                   strSql = "UPDATE C_MEDORD_CHECK SET INHOSID=@INHOSID,INHOSTIMES=@INHOSTIMES,MEDORDTYPE=@MEDORDTYPE,PARENTNO=@PARENTNO, OPERATETIME=@OPERATETIME,CHECKOPERATORID1=@CHECKOPERATORID1,CHECKOPERATORID2=@CHECKOPERATORID2, CHECKOPERATORID3=@CHECKOPERATORID3,CHECKOPERATORID4=@CHECKOPERATORID4,CHECKTIME1=@CHECKTIME1, CHECKTIME2=@CHECKTIME2,CHECKTIME4=@CHECKTIME4,CHECKSTATE=@CHECKSTATE, CHECKTIME3=@CHECKTIME3,EXECTIMES=@EXECTIMES WHERE CHECKID=@CHECKID";
                   parameters = new QueryParameterCollection();
                   parameters.Add("@INHOSID", entity[1]);
                   parameters.Add("@INHOSTIMES", Convert.ToInt32(entity[2]));
                   parameters.Add("@MEDORDTYPE", entity[0]);
                   parameters.Add("@PARENTNO", Convert.ToInt32(entity[3]));
                   parameters.Add("@OPERATETIME", Convert.ToDateTime(entity[4]));
                   parameters.Add("@CHECKOPERATORID1", entity[7]);
                   parameters.Add("@CHECKOPERATORID2", entity[8]);
                   parameters.Add("@CHECKOPERATORID3", entity[9]);
                   parameters.Add("@CHECKOPERATORID4", entity[10]);
                   if (string.IsNullOrEmpty(entity[11]))
                   {
                       parameters.Add("@CHECKTIME1", null);
                   }
                   else
                   {
                       parameters.Add("@CHECKTIME1", Convert.ToDateTime(entity[11]));
                   }
                   if (string.IsNullOrEmpty(entity[12]))
                   {
                       parameters.Add("@CHECKTIME2", null);
                   }
                   else
                   {
                       parameters.Add("@CHECKTIME2", Convert.ToDateTime(entity[12]));
                   }
                   if (string.IsNullOrEmpty(entity[13]))
                   {
                       parameters.Add("@CHECKTIME3", null);
                   }
                   else
                   {
                       parameters.Add("@CHECKTIME3", Convert.ToDateTime(entity[13]));
                   }
                   if (string.IsNullOrEmpty(entity[14]))
                   {
                       parameters.Add("@CHECKTIME4", null);
                   }
                   else
                   {
                       parameters.Add("@CHECKTIME4", Convert.ToDateTime(entity[14]));
                   }
                   if (iscomplete)
                   {
                       parameters.Add("@CHECKSTATE", 1);
                   }
                   else
                   {
                       parameters.Add("@CHECKSTATE", 0);
                   }
                   parameters.Add("@EXECTIMES", Convert.ToInt32(entity[5]));
                   parameters.Add("@CHECKID", entity[6]);
                   // If no row has this CHECKID, the count is 0 and this branch throws "更新数据失败"
                   // instead of returning quietly.
                   returnValue = data.ExecuteNonQuery(strSql, parameters);
                   if (returnValue <= 0)
                   {
                       throw new LogonException("更新数据失败");
                   }
               }               
           }
           catch (Exception e)
           {
               // Both the failure thrown inside this method and any error from conversion or the
               // database reach the caller as a LogonException, with the cause kept as the inner
               // exception.
               throw new LogonException(e.Message,e);
           }
       }
       /// <summary>
       /// 输液室检查项目信息
       /// </summary>
       /// <param name="CHECKOFFICEID">检查项目科室</param>
       /// <returns></returns>
       public DataSet GetCheckitemInfo(string CHECKOFFICEID)
       {
           // Unlike the write methods, this query uses ":"-prefixed parameter names, like
           // GetCheckTempYp.
           try
           {
               string strSql = "";
               DataSet tempds = new DataSet();
               // Returns every column of every check item for one office. An office with no items
               // gives an empty table named C_MEDORD_CHECKITEM.
               strSql = " SELECT * FROM C_MEDORD_CHECKITEM WHERE CHECKOFFICEID=:CHECKOFFICEID";
               QueryParameterCollection parameters = new QueryParameterCollection(1);
               parameters.Add(":CHECKOFFICEID", CHECKOFFICEID);
               data.ExecuteDataset(strSql, parameters, tempds, "C_MEDORD_CHECKITEM");
               return tempds;
           }
           catch (System.Exception e)
           {
               throw new Exception(e.Message);
           }
           finally
           {
               // The connection is closed on every path, including a failed query.
               data.Close();
           }
       }
       //更新数据
       public int Update(EntityData.His.MobileDoctor.CheckItemsData entity)
       {
           // The row is matched by entity.Itemid, and the other four columns are overwritten with
           // the entity's values. CHECKITME is the column name as spelled in the table.
           try
           {
               string doSql = "UPDATE C_MEDORD_CHECKITEM SET CHECKITME=@CHECKITME,CHECKOFFICEID=@CHECKOFFICEID,OPERATORTIME=@OPERATORTIME,OPERATORID=@OPERATORID WHERE ITEMID=@ITEMID";
               QueryParameterCollection qpc = new QueryParameterCollection();
               qpc.Add("@CHECKITME", entity.Checkitme);
               qpc.Add("@CHECKOFFICEID", entity.Checkofficeid);
               qpc.Add("@OPERATORTIME", entity.Operatortime);
               qpc.Add("@OPERATORID", entity.Operatorid);
               qpc.Add("@ITEMID", entity.Itemid);
               // The count from ExecuteNonQuery is returned unchanged. Unlike SetCheckInfo, a
               // count of 0 (no matching ITEMID) is left for the caller to handle.
               return data.ExecuteNonQuery(doSql, qpc);
           }
           catch (Exception e)
           {
               throw new LogonException(e.Message, e);
           }
       }
       //插入数据
       public int Insert(EntityData.His.MobileDoctor.CheckItemsData entity)
       {
           try
           {
               // Itemid comes from the entity, so the caller must supply a unique item id before
               // calling.
               string doSql = "INSERT INTO C_MEDORD_CHECKITEM (ITEMID,CHECKITME,CHECKOFFICEID,OPERATORTIME,OPERATORID) VALUES (@ITEMID,@CHECKITME,@CHECKOFFICEID,@OPERATORTIME,@OPERATORID)";
               QueryParameterCollection qpc = new QueryParameterCollection();
               qpc.Add("@ITEMID", entity.Itemid);
               qpc.Add("@CHECKITME", entity.Checkitme);
               qpc.Add("@CHECKOFFICEID", entity.Checkofficeid);
               qpc.Add("@OPERATORTIME", entity.Operatortime);
               qpc.Add("@OPERATORID", entity.Operatorid);
               return data.ExecuteNonQuery(doSql, qpc);
           }
           catch (Exception e)
           {
               throw new LogonException(e.Message, e);
           }
       }

       //获取发药、静滴、输血、注射满意度的明细
       public DataSet FindTransfusionInhosid(string inhosid, DateTime starttime, DateTime endtimes, int medtype, int geshi)
       {
           // Every branch keeps only orders whose usage type is '静滴', excluding the usages '皮试'
           // and '雾化吸入', and only execution rows whose EXECDATE lies in the half-open window
           // (starttime, endtimes]. For example, with a window from 08:00 to 20:00, a row at 08:00
           // is dropped and a row at 20:00 is kept.
           try
           {
               string strSql = "";
               // Any medtype other than 1, 2 or 3 leaves strSql as an empty string.
               switch (medtype)
               {
                   case 1://长期
                       // Long-term branch: only orders with no stopping nurse (STOPNURSEID IS
                       // NULL) are returned. The ISCHARGE test groups as (not 2 and not 0) or
                       // null, because AND binds before OR. So a value of 1 or null is kept, and 0
                       // or 2 is dropped.
                       strSql = " SELECT CL.MEDORDTYPE,'长期' AS ORDER_TYPE,CLT.DETAILACCOUNTID,CLT.EXECDATE,CLT.OPERATETIME,TP.PATIENTNAME,TP.SEX,HI.OFFICEBEDID,HI.INHOSID,CL.PARENTNO,  CL.CHILDNO,CL.MEDORD, CL.DOSE,CL.DOSEUNIT,CL.AMOUNT,CM.MEDUSAGE,CP.PERFORMFREQ,CP.CHINESENAME ,'长期' AS TYPE ,HI.INHOSTIMES,CLT.EXECTIMES ,CLT.TRUEEXECDATE,CLT.TRUEEXECOPERATORID,CLT.TRUEOPERATEDATE  FROM C_LONGTERMMEDORD CL  INNER JOIN C_LTMEDORDEXEC CLT ON CL.CHILDNO=CLT.CHILDNO AND CL.PARENTNO = CLT.PARENTNO AND CL.INHOSID=CLT.INHOSID  INNER JOIN C_PERFORMFREQ CP ON CP.FREQID=CL.FREQID  INNER JOIN T_PATIENT_INFO TP ON TP.DIAGNOSEID=CL.DIAGNOSEID  INNER JOIN H_INHOS_RECORD HI ON HI.INHOSID=CL.INHOSID AND HI.CURRENTINHOSMARK=CL.CURRENTINHOSMARK  INNER JOIN C_MEDUSAGE CM ON CM.USAGEID = CL.USAGEID  WHERE CL.INVALIDMARK=0 AND CL.STOPNURSEID IS NULL AND CM.TYPE='静滴' AND CM.MEDUSAGE<>'皮试'  AND CM.MEDUSAGE<>'雾化吸入' AND (CLT.ISCHARGE<>2 AND CLT.ISCHARGE<>0 or CLT.ISCHARGE is null)  AND CL.INHOSID=@INHOSID AND (CLT.EXECDATE >@STARTTIME AND CLT.EXECDATE <= @ENDTIME) ";
                       break;
                   case 2://临时
                        // Temporary branch: DISTINCT removes duplicate join rows, and OPERATETIME
                        // is the database's current timestamp rather than a stored column. Orders
                        // with EXECTIMES of 0 are excluded, and LSTEXECDATE is returned as an
                        // extra column.
                        strSql = " SELECT DISTINCT CL.MEDORDTYPE,'临时' AS ORDER_TYPE,CLT.DETAILACCOUNTID,CLT.EXECDATE,current timestamp AS OPERATETIME,TP.PATIENTNAME,TP.SEX,HI.OFFICEBEDID,HI.INHOSID,CL.LSTEXECDATE,CL.PARENTNO,  CL.CHILDNO,CL.MEDORD, CL.DOSE,CL.DOSEUNIT,CL.AMOUNT,CM.MEDUSAGE,CP.PERFORMFREQ  ,CP.CHINESENAME,'临时' AS TYPE ,HI.INHOSTIMES,CLT.EXECTIMES,CLT.TRUEEXECDATE,CLT.TRUEEXECOPERATORID,CLT.TRUEOPERATEDATE FROM C_TEMPMEDORD CL  INNER JOIN C_TEMPMEDORDEXEC CLT ON CL.CHILDNO=CLT.CHILDNO AND CL.PARENTNO = CLT.PARENTNO AND CL.INHOSID=CLT.INHOSID  INNER JOIN C_PERFORMFREQ CP ON CP.FREQID=CL.FREQID  INNER JOIN T_PATIENT_INFO TP ON TP.DIAGNOSEID=CL.DIAGNOSEID  INNER JOIN H_INHOS_RECORD HI ON HI.INHOSID=CL.INHOSID AND HI.CURRENTINHOSMARK=CL.CURRENTINHOSMARK  INNER JOIN C_MEDUSAGE CM ON CM.USAGEID = CL.USAGEID  WHERE CL.INVALIDMARK=0 AND CM.TYPE='静滴'  AND CM.MEDUSAGE<>'皮试'  AND CM.MEDUSAGE<>'雾化吸入' AND CL.EXECTIMES<>0 AND (CLT.ISCHARGE<>2 AND CLT.ISCHARGE<>0 or CLT.ISCHARGE is null)  AND CL.INHOSID=@INHOSID AND (CLT.EXECDATE >@STARTTIME AND CLT.EXECDATE <= @ENDTIME) ";
                       break;
                   case 3://长期+临时
                       // Combined branch: UNION ALL keeps long-term and temporary rows side by
                       // side without removing duplicates. Here the patient is joined through
                       // H_INHOS_RECORD.DIAGNOSEID, and the column order differs from branches 1
                       // and 2, so callers should read columns by name. The statement already ends
                       // in its own ORDER BY, which is why px stays empty for medtype 3.
                       strSql = " SELECT A.* FROM  (  SELECT C_LONGTERMMEDORD.MEDORDTYPE,'长期' AS ORDER_TYPE,C_LTMEDORDEXEC.DETAILACCOUNTID,C_LTMEDORDEXEC.EXECDATE,C_LTMEDORDEXEC.OPERATETIME,T_PATIENT_INFO.PATIENTNAME,H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.INHOSID,C_LONGTERMMEDORD.PARENTNO,  C_LONGTERMMEDORD.CHILDNO,C_LONGTERMMEDORD.MEDORD, C_LONGTERMMEDORD.DOSE,C_LONGTERMMEDORD.DOSEUNIT,C_LONGTERMMEDORD.AMOUNT,C_MEDUSAGE.MEDUSAGE,  C_PERFORMFREQ.PERFORMFREQ ,C_PERFORMFREQ.CHINESENAME ,'长期' AS TYPE ,T_PATIENT_INFO.SEX ,H_INHOS_RECORD.INHOSTIMES ,C_LTMEDORDEXEC.EXECTIMES ,C_LTMEDORDEXEC.TRUEEXECDATE,C_LTMEDORDEXEC.TRUEEXECOPERATORID,C_LTMEDORDEXEC.TRUEOPERATEDATE FROM C_LONGTERMMEDORD ,C_MEDUSAGE ,  C_PERFORMFREQ,T_PATIENT_INFO,H_INHOS_RECORD,C_LTMEDORDEXEC  WHERE C_LONGTERMMEDORD.USAGEID = C_MEDUSAGE.USAGEID AND C_LONGTERMMEDORD.STOPNURSEID IS NULL AND C_MEDUSAGE.TYPE='静滴'  AND C_MEDUSAGE.MEDUSAGE<>'皮试'  AND C_MEDUSAGE.MEDUSAGE<>'雾化吸入'  AND C_PERFORMFREQ.FREQID =C_LONGTERMMEDORD.FREQID  AND T_PATIENT_INFO.DIAGNOSEID =H_INHOS_RECORD.DIAGNOSEID AND H_INHOS_RECORD.INHOSID = C_LONGTERMMEDORD.INHOSID AND  H_INHOS_RECORD.CURRENTINHOSMARK = C_LONGTERMMEDORD.CURRENTINHOSMARK AND C_LONGTERMMEDORD.INHOSID=@INHOSID  AND C_LONGTERMMEDORD.INVALIDMARK = 0  AND C_LONGTERMMEDORD.INHOSID=C_LTMEDORDEXEC.INHOSID AND C_LONGTERMMEDORD.PARENTNO= C_LTMEDORDEXEC.PARENTNO  AND C_LONGTERMMEDORD.CHILDNO= C_LTMEDORDEXEC.CHILDNO   AND (C_LTMEDORDEXEC.ISCHARGE<>2 AND C_LTMEDORDEXEC.ISCHARGE<>0 or C_LTMEDORDEXEC.ISCHARGE is null)  AND (C_LTMEDORDEXEC.EXECDATE > @STARTTIME AND C_LTMEDORDEXEC.EXECDATE <= @ENDTIME)  UNION ALL  SELECT C_TEMPMEDORD.MEDORDTYPE,'临时' AS ORDER_TYPE,C_TEMPMEDORDEXEC.DETAILACCOUNTID,C_TEMPMEDORDEXEC.EXECDATE, current timestamp AS OPERATETIME,T_PATIENT_INFO.PATIENTNAME,H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.INHOSID,C_TEMPMEDORD.PARENTNO,  C_TEMPMEDORD.CHILDNO,C_TEMPMEDORD.MEDORD, C_TEMPMEDORD.DOSE,C_TEMPMEDORD.DOSEUNIT,C_TEMPMEDORD.AMOUNT,C_MEDUSAGE.MEDUSAGE,  C_PERFORMFREQ.PERFORMFREQ ,C_PERFORMFREQ.CHINESENAME ,'临时' AS TYPE ,T_PATIENT_INFO.SEX ,H_INHOS_RECORD.INHOSTIMES ,C_TEMPMEDORDEXEC.EXECTIMES ,C_TEMPMEDORDEXEC.TRUEEXECDATE,C_TEMPMEDORDEXEC.TRUEEXECOPERATORID,C_TEMPMEDORDEXEC.TRUEOPERATEDATE FROM C_TEMPMEDORD ,C_MEDUSAGE ,C_PERFORMFREQ,  T_PATIENT_INFO,H_INHOS_RECORD,C_TEMPMEDORDEXEC  WHERE C_TEMPMEDORD.USAGEID = C_MEDUSAGE.USAGEID AND C_MEDUSAGE.TYPE='静滴'  AND C_MEDUSAGE.MEDUSAGE<>'皮试'  AND C_MEDUSAGE.MEDUSAGE<>'雾化吸入'  AND C_PERFORMFREQ.FREQID =C_TEMPMEDORD.FREQID  AND T_PATIENT_INFO.DIAGNOSEID =H_INHOS_RECORD.DIAGNOSEID AND H_INHOS_RECORD.INHOSID = C_TEMPMEDORD.INHOSID AND  H_INHOS_RECORD.CURRENTINHOSMARK = C_TEMPMEDORD.CURRENTINHOSMARK  AND C_TEMPMEDORD.INHOSID=@INHOSID  AND C_TEMPMEDORD.INVALIDMARK = 0  AND C_TEMPMEDORD.INHOSID=C_TEMPMEDORDEXEC.INHOSID AND C_TEMPMEDORD.PARENTNO= C_TEMPMEDORDEXEC.PARENTNO  AND C_TEMPMEDORD.CHILDNO= C_TEMPMEDORDEXEC.CHILDNO  AND (C_TEMPMEDORDEXEC.ISCHARGE<>2 AND C_TEMPMEDORDEXEC.ISCHARGE<>0 or C_TEMPMEDORDEXEC.ISCHARGE is null)  AND (C_TEMPMEDORDEXEC.EXECDATE > @STARTTIME AND C_TEMPMEDORDEXEC.EXECDATE <= @ENDTIME)  ) A  ORDER BY A.OFFICEBEDID,A.PARENTNO,A.EXECDATE,A.OPERATETIME,A.CHILDNO ";
                       break;
               }
               string lszd = "";
               // geshi only has an effect together with medtype 1. It then also drops long-term
               // orders that have a stopping doctor, treating an empty string the same as null.
               if (geshi == 1 && medtype == 1)
               {
                   lszd = " AND (CL.STOPDOCTORID IS NULL or CL.STOPDOCTORID = '') ";
               }
               string px = "";
               // The filter in lszd must be appended before px. An AND placed after ORDER BY would
               // not form valid SQL.
               if (medtype == 1)//长期
               {
                   px = " ORDER BY HI.OFFICEBEDID,CL.PARENTNO,CLT.EXECDATE,CLT.OPERATETIME,CL.CHILDNO ";
               }
               else if (medtype == 2)//临时
               {
                   px = " ORDER BY HI.OFFICEBEDID,CL.PARENTNO,CL.CHILDNO  ";
               }
               DataSet temps = new DataSet();
               QueryParameterCollection parameter = new QueryParameterCollection(3);
               parameter.Add("@INHOSID", inhosid);
               // starttime and endtimes are already DateTime values, so Convert.ToDateTime returns
               // them unchanged.
               parameter.Add("@STARTTIME", Convert.ToDateTime(starttime));
               parameter.Add("@ENDTIME", Convert.ToDateTime(endtimes));
               // The final text is the chosen branch, then the optional filter, then the ordering.
               // The result goes into an unnamed default table in a new DataSet.
               data.ExecuteDataset(strSql+lszd+px, parameter, temps);

               return temps;
           }
           catch (Exception e)
           {
               // Errors are rethrown as a LogonException that keeps the original as its inner
               // exception. This method does not close data.
               throw new LogonException(e.Message, e);
           }
       }
   }
}
