/*
 * Reads and writes rows of C_ANTIMICROBIALDRUGSUSEAPPLY, where each row is an antimicrobial drug
 * use application with clinical fields, five reviewer ids with their opinions, and a consultation
 * result. Every method builds colon-prefixed SQL, fills a QueryParameterCollection, runs it
 * through the single IDataAccess field, and rethrows any failure as a LogonException that wraps
 * the original. Rows are found in two ways. insertEntity, updateEntity and the three-number
 * selectCount use the key of hospitalisation id, current-stay mark, parent number and child
 * number. updateResult and the DateTime selectCount use the hospitalisation id plus an
 * operate-date string, which both build the same way.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Security.Cryptography;

namespace EntityDAO.His.Doctor
{
    /// <summary>
    /// Holds no state besides the data access handle, so every method depends only on its arguments
    /// and that handle.
    /// </summary>
    public class AntimicrobialDrugsUseApplyDAO
    {
        /// <summary>
        /// Every query goes through this object. Only the second constructor sets it; the
        /// parameterless one leaves it null.
        /// </summary>
        IDataAccess data;

        /// <summary>
        /// 无参数构造函数
        /// </summary>
        public AntimicrobialDrugsUseApplyDAO()
        {
        }

        /// <summary>
        /// 数据库访问类的构造函数
        /// </summary>
        /// <param name="data"></param>
        public AntimicrobialDrugsUseApplyDAO(IDataAccess data)
        {
            // Stores the caller's access object as given. Nothing in this class opens, closes or
            // disposes it.
            this.data = data;
        }

        /// <summary>
        /// 插入抗菌药物数据
        /// </summary>
        /// <param name="entityData"></param>
        /// <returns></returns>
        public int insertEntity(EntityData.His.Doctor.CAntimicrobialdrugsuseapplyData entityData)
        {
            try
            {
                // VALUES has no column list, so each placeholder is matched to a table column by
                // position. Their order must follow the table's column order exactly, and a column
                // added to the table stops this insert from working until a placeholder is added
                // in the same place.
                string stringSql = @"INSERT INTO C_ANTIMICROBIALDRUGSUSEAPPLY VALUES(:INHOSID,:CURRENTINHOSMARK,:PARENTNO,:CHILDNO
                                     ,:LONGORTEMP,:APPLYDATE,:USEROFREASON,:BODYTEMPRATURE,:CHILLS,:LEUKOCYTE,:NEUTROPHIL
                                     ,:HOSPITALACQUIREDPNEUMONIA,:CATHETERUSEOFMORETHAN24,:PATHOGENDETECTION,:PATHOGENDETECTIONRESULTS
                                     ,:SUSCEPTIBILITYTESTING,:DAYSUSEDANTIMICROBIALDRUGS90,:OTHERSPECIFIED,:PROPHYSICIANS1,:PROPHYSICIANS10PINION
                                     ,:PROPHYSICIANS2,:PROPHYSICIANS20PINION,:PHARMACIST,:PHARMACISTOPINION,:INFECTEDOCTOR,:INFECTEDDOCTOROPIION
                                     ,:MICROORGANISMDOCTOR,:MICROORGANISMDOCTOROPINION,:SUMMARYCOMMENTS,:CONSULTATIONRESULTS,:OPERATORID,:OPERATEDATE)";

                // Each name added below must match a placeholder in the SQL above. OPERATEDATE is
                // stored here, and updateResult and the DateTime selectCount later match that
                // column to find this row again.
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add(":INHOSID", entityData.Inhosid);
                param.Add(":CURRENTINHOSMARK", entityData.Currentinhosmark);
                param.Add(":PARENTNO", entityData.Parentno);
                param.Add(":CHILDNO", entityData.Childno);
                param.Add(":LONGORTEMP", entityData.Longortemp);
                param.Add(":APPLYDATE", entityData.Applydate);
                param.Add(":USEROFREASON", entityData.Userofreason);
                param.Add(":BODYTEMPRATURE", entityData.Bodytemprature);
                param.Add(":CHILLS", entityData.Chills);
                param.Add(":LEUKOCYTE", entityData.Leukocyte);
                param.Add(":NEUTROPHIL", entityData.Neutrophil);
                param.Add(":HOSPITALACQUIREDPNEUMONIA", entityData.Hospitalacquiredpneumonia);
                param.Add(":CATHETERUSEOFMORETHAN24", entityData.Catheteruseofmorethan24);
                param.Add(":PATHOGENDETECTION", entityData.Pathogendetection);
                param.Add(":PATHOGENDETECTIONRESULTS", entityData.Pathogendetectionresults);
                param.Add(":SUSCEPTIBILITYTESTING", entityData.Susceptibilitytesting);
                param.Add(":DAYSUSEDANTIMICROBIALDRUGS90", entityData.Daysusedantimicrobialdrugs90);
                param.Add(":OTHERSPECIFIED", entityData.Otherspecified);
                param.Add(":PROPHYSICIANS1", entityData.Prophysicians1);
                param.Add(":PROPHYSICIANS10PINION", entityData.Prophysicians10pinion);
                param.Add(":PROPHYSICIANS2", entityData.Prophysicians2);
                param.Add(":PROPHYSICIANS20PINION", entityData.Prophysicians20pinion);
                param.Add(":PHARMACIST", entityData.Pharmacist);
                param.Add(":PHARMACISTOPINION", entityData.Pharmacistopinion);
                param.Add(":INFECTEDOCTOR", entityData.Infectedoctor);
                param.Add(":INFECTEDDOCTOROPIION", entityData.Infecteddoctoropiion);
                param.Add(":MICROORGANISMDOCTOR", entityData.Microorganismdoctor);
                param.Add(":MICROORGANISMDOCTOROPINION", entityData.Microorganismdoctoropinion);
                param.Add(":SUMMARYCOMMENTS", entityData.Summarycomments);
                param.Add(":CONSULTATIONRESULTS", entityData.Consultationresults);
                param.Add(":OPERATORID", entityData.Operatorid);
                param.Add(":OPERATEDATE", entityData.Operatedate);
                // Returns the value that ExecuteNonQuery reports for the insert.
                return data.ExecuteNonQuery(stringSql, param);
            }
            catch (Exception e)
            {

                // Any failure is rethrown as LogonException, keeping the original message and the
                // original exception as its inner exception. This includes a database error and a
                // call on an instance whose data field was never set. Callers therefore catch this
                // one type, and every method below closes the same way.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据住院号、医嘱号及住院标识查询数据
        /// </summary>
        /// <param name="id">住院号</param>
        /// <param name="parentNo"></param>
        /// <param name="childNo"></param>
        /// <param name="span"></param>
        /// <returns></returns>
        public DataSet selectCount(string id, int parentNo, int childNo, int span)
        {
            try
            {
                // parentNo, childNo and span are written into the SQL text by string.Format, while
                // the hospitalisation id is bound as a parameter. For example, parentNo 3, childNo
                // 1 and span 0 give PARENTNO=3 AND CHILDNO=1 AND CURRENTINHOSMARK=0. Each LEFT
                // JOIN adds a USERNAME column, in the order PROPHYSICIANS1, PROPHYSICIANS2,
                // PHARMACIST, INFECTEDOCTOR, MICROORGANISMDOCTOR. A reviewer id with no T_USERS
                // row gives a null name and does not drop the application.
                string stringSql = string.Format(@"SELECT  C.* ,U.USERNAME,U1.USERNAME,U2.USERNAME,U3.USERNAME,U4.USERNAME 
                                                    FROM C_ANTIMICROBIALDRUGSUSEAPPLY C 
                                                    LEFT JOIN T_USERS U  ON U.USERID=C.PROPHYSICIANS1 
                                                    LEFT JOIN  T_USERS U1 ON U1.USERID=C.PROPHYSICIANS2 
                                                    LEFT JOIN  T_USERS U2 ON U2.USERID=C.PHARMACIST 
                                                    LEFT JOIN  T_USERS U3 ON U3.USERID=C.INFECTEDOCTOR 
                                                    LEFT JOIN  T_USERS U4 ON U4.USERID=C.MICROORGANISMDOCTOR
                                                    WHERE C.INHOSID=:INHOSID AND C.PARENTNO={0} AND C.CHILDNO={1} AND C.CURRENTINHOSMARK={2}"
                                                    , parentNo, childNo, span);
                // The single parameter is the hospitalisation id; the other key values are already
                // part of the text.
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":INHOSID", id);
                // All five name columns are selected under the same name, USERNAME, so code that
                // reads them should not depend on that name alone.
                return data.ExecuteDataset(stringSql, param);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }



        /// <summary>
        /// Returns only CONSULTATIONRESULTS for every application with this hospitalisation id and
        /// parent number. Child number and stay mark are not filtered, so several rows can come
        /// back. parentNo is formatted into the SQL and the id is bound.
        /// </summary>
        public DataSet selectCount(string id, int parentNo)
        {
            try
            {
                string stringSql = string.Format(@"SELECT  CONSULTATIONRESULTS
                                                    FROM C_ANTIMICROBIALDRUGSUSEAPPLY WHERE INHOSID=:INHOSID AND PARENTNO={0} "
                                                    , parentNo);
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":INHOSID", id);
                return data.ExecuteDataset(stringSql, param);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新会诊结果
        /// </summary>
        /// <param name="advice1">医师1会诊意见</param>
        /// <param name="advice2">医师2会诊意见</param>
        /// <param name="advice3">药剂师会诊意见</param>
        /// <param name="advice4">传染科医师会诊意见</param>
        /// <param name="advice5">微生物科会诊意见</param>
        /// <param name="advice6">会诊总结析</param>
        /// <param name="result">会诊结果</param>
        /// <param name="id">住院号</param>
        /// <param name="time">申请时间</param>
        /// <returns></returns>
        public int updateResult(string advice1, string advice2, string advice3, string advice4, string advice5, string advice6, int result, string id, DateTime time)
        {
            try
            {
                // Builds the operate-date key as year-month-day-hour.minute.second, padding only
                // minute and second to two digits. For example, hour 9, minute 5 and second 7 end
                // the string as 9.05.07, and a month, day or hour below 10 stays one digit. The
                // WHERE clause compares OPERATEDATE with this text, so the format must stay the
                // same as in the DateTime selectCount, or the two methods will stop finding the
                // same row.
                string year = time.Year.ToString();
                string month = time.Month.ToString();
                string day = time.Day.ToString();
                string hour = time.Hour.ToString();
                string mInute = time.Minute.ToString();
                if (mInute.Length == 1) mInute = "0" + mInute;
                string sec = time.Second.ToString();
                if (sec.Length == 1) sec = "0" + sec;
                string date = year + "-" + month + "-" + day + "-" + hour + "." + mInute + "." + sec; 
                // Only the six opinion columns and CONSULTATIONRESULTS change; reviewer ids,
                // clinical fields and key columns keep their inserted values. Every row that
                // matches this id and operate-date text is updated.
                string commamSql = @"UPDATE C_ANTIMICROBIALDRUGSUSEAPPLY 
                                     SET PROPHYSICIANS10PINION=:PROPHYSICIANS10PINION,PROPHYSICIANS20PINION=:PROPHYSICIANS20PINION
                                     ,PHARMACISTOPINION=:PHARMACISTOPINION,INFECTEDDOCTOROPIION=:INFECTEDDOCTOROPIION
                                     ,MICROORGANISMDOCTOROPINION=:MICROORGANISMDOCTOROPINION,SUMMARYCOMMENTS=:SUMMARYCOMMENTS
                                     ,CONSULTATIONRESULTS=:CONSULTATIONRESULTS  WHERE INHOSID=:INHOSID AND OPERATEDATE=:OPERATEDATE ";

                QueryParameterCollection param = new QueryParameterCollection();
                param.Add(":PROPHYSICIANS10PINION", advice1);
                param.Add(":PROPHYSICIANS20PINION", advice2);
                param.Add(":PHARMACISTOPINION", advice3);
                param.Add(":INFECTEDDOCTOROPIION", advice4);
                param.Add(":MICROORGANISMDOCTOROPINION", advice5);
                param.Add(":SUMMARYCOMMENTS", advice6);
                // The consultation result is bound as an int, while the six opinions are strings.
                param.Add(":CONSULTATIONRESULTS", result);
                param.Add(":INHOSID", id);
                param.Add(":OPERATEDATE", date);
                // Returns the value from ExecuteNonQuery. A time whose text matches no stored
                // OPERATEDATE updates no row.
                return data.ExecuteNonQuery(commamSql, param);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取咨询单
        /// </summary>
        /// <param name="id"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public DataSet selectCount(string id, DateTime time)
        {
            try
            {

                // Same operate-date text as in updateResult; change both together so they keep
                // addressing the same row.
                string year = time.Year.ToString();
                string month = time.Month.ToString();
                string day = time.Day.ToString();
                string hour = time.Hour.ToString();
                string mInute = time.Minute.ToString();
                if (mInute.Length == 1) mInute = "0" + mInute;
                string sec = time.Second.ToString();
                if (sec.Length == 1) sec = "0" + sec;
                string date = year + "-" + month + "-" + day + "-" + hour + "." + mInute + "." + sec; 
                // Here the date text is wrapped in quotes and written into the SQL, while the id
                // is bound. Besides the application columns and the five reviewer names, the joins
                // add the patient's name, sex and age and the office name. The patient fields come
                // through H_INHOS_RECORD's DIAGNOSEID, and the office through INHOSOFFICEID. When
                // a linked record is missing, those columns are null and the application row is
                // still returned.
                string stringSql = string.Format(@"SELECT C.*,I.PATIENTNAME,I.SEX,I.AGE, T.OFFICE,U.USERNAME,U1.USERNAME,U2.USERNAME,U3.USERNAME,U4.USERNAME 
                                                FROM 
                                                C_ANTIMICROBIALDRUGSUSEAPPLY C 
                                                LEFT JOIN H_INHOS_RECORD D ON D.INHOSID=C.INHOSID 
                                                LEFT JOIN T_OFFICE T ON  T.OFFICEID=D.INHOSOFFICEID
                                                LEFT JOIN T_PATIENT_INFO I ON D.DIAGNOSEID=I.DIAGNOSEID
                                                LEFT JOIN  T_USERS U ON U.USERID=C.PROPHYSICIANS1 
                                                LEFT JOIN  T_USERS U1 ON U1.USERID=C.PROPHYSICIANS2 
                                                LEFT JOIN  T_USERS U2 ON U2.USERID=C.PHARMACIST 
                                                LEFT JOIN  T_USERS U3 ON U3.USERID=C.INFECTEDOCTOR 
                                                LEFT JOIN  T_USERS U4 ON U4.USERID=C.MICROORGANISMDOCTOR 
                                                WHERE C.INHOSID=:INHOSID AND C.OPERATEDATE={0}"
                                                , "'" + date + "'");
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":INHOSID", id);
                return data.ExecuteDataset(stringSql, param);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询医生列表
        /// </summary>
        /// <returns></returns>
        public DataSet selectRoleDoctor()
        {
            try
            {
                // Returns SPELLNO, id, name, role and sex for every user whose ROLE contains 医师 or
                // 药剂师 anywhere in the text. There are no parameters, so the ExecuteDataset
                // overload without a parameter collection is used.
                string stringSql = string.Format(@"SELECT SPELLNO, USERID,USERNAME,ROLE,SEX FROM T_USERS WHERE ROLE LIKE('%医师%') OR ROLE LIKE('%药剂师%')");
                return data.ExecuteDataset(stringSql);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新信息
        /// </summary>
        /// <param name="entityData"></param>
        /// <returns></returns>
        public int updateEntity(EntityData.His.Doctor.CAntimicrobialdrugsuseapplyData entityData)
        {
            try
            {
                // Overwrites every non-key column with the entity's values, including the opinions
                // and CONSULTATIONRESULTS. An entity read before updateResult ran will replace
                // those opinions when it is saved. INHOSID, CURRENTINHOSMARK, PARENTNO and CHILDNO
                // appear only in the WHERE clause, so this method cannot change them. An entity
                // whose key matches no row updates nothing.
                string stringSql = @"UPDATE  C_ANTIMICROBIALDRUGSUSEAPPLY SET LONGORTEMP=:LONGORTEMP,APPLYDATE=:APPLYDATE
                                     ,USEROFREASON=:USEROFREASON,BODYTEMPRATURE=:BODYTEMPRATURE,CHILLS=:CHILLS
                                     ,LEUKOCYTE=:LEUKOCYTE,NEUTROPHIL=:NEUTROPHIL,HOSPITALACQUIREDPNEUMONIA=:HOSPITALACQUIREDPNEUMONIA
                                     ,CATHETERUSEOFMORETHAN24=:CATHETERUSEOFMORETHAN24,PATHOGENDETECTION=:PATHOGENDETECTION
                                     ,PATHOGENDETECTIONRESULTS=:PATHOGENDETECTIONRESULTS
                                     ,SUSCEPTIBILITYTESTING=:SUSCEPTIBILITYTESTING,DAYSUSEDANTIMICROBIALDRUGS90=:DAYSUSEDANTIMICROBIALDRUGS90
                                     ,OTHERSPECIFIED=:OTHERSPECIFIED,PROPHYSICIANS1=:PROPHYSICIANS1,PROPHYSICIANS10PINION=:PROPHYSICIANS10PINION
                                     ,PROPHYSICIANS2=:PROPHYSICIANS2,PROPHYSICIANS20PINION=:PROPHYSICIANS20PINION,PHARMACIST=:PHARMACIST
                                     ,PHARMACISTOPINION=:PHARMACISTOPINION,INFECTEDOCTOR=:INFECTEDOCTOR,INFECTEDDOCTOROPIION=:INFECTEDDOCTOROPIION
                                     ,MICROORGANISMDOCTOR=:MICROORGANISMDOCTOR,MICROORGANISMDOCTOROPINION=:MICROORGANISMDOCTOROPINION
                                     ,SUMMARYCOMMENTS=:SUMMARYCOMMENTS,CONSULTATIONRESULTS=:CONSULTATIONRESULTS,OPERATORID=:OPERATORID
                                     ,OPERATEDATE=:OPERATEDATE WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK 
                                     AND PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO ";
                // The four key values come first, followed by the columns to set. Every name must
                // match a placeholder in the statement.
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add(":INHOSID", entityData.Inhosid);
                param.Add(":CURRENTINHOSMARK", entityData.Currentinhosmark);
                param.Add(":PARENTNO", entityData.Parentno);
                param.Add(":CHILDNO", entityData.Childno);
                param.Add(":LONGORTEMP", entityData.Longortemp);
                param.Add(":APPLYDATE", entityData.Applydate);
                param.Add(":USEROFREASON", entityData.Userofreason);
                param.Add(":BODYTEMPRATURE", entityData.Bodytemprature);
                param.Add(":CHILLS", entityData.Chills);
                param.Add(":LEUKOCYTE", entityData.Leukocyte);
                param.Add(":NEUTROPHIL", entityData.Neutrophil);
                param.Add(":HOSPITALACQUIREDPNEUMONIA", entityData.Hospitalacquiredpneumonia);
                param.Add(":CATHETERUSEOFMORETHAN24", entityData.Catheteruseofmorethan24);
                param.Add(":PATHOGENDETECTION", entityData.Pathogendetection);
                param.Add(":PATHOGENDETECTIONRESULTS", entityData.Pathogendetectionresults);
                param.Add(":SUSCEPTIBILITYTESTING", entityData.Susceptibilitytesting);
                param.Add(":DAYSUSEDANTIMICROBIALDRUGS90", entityData.Daysusedantimicrobialdrugs90);
                param.Add(":OTHERSPECIFIED", entityData.Otherspecified);
                param.Add(":PROPHYSICIANS1", entityData.Prophysicians1);
                param.Add(":PROPHYSICIANS10PINION", entityData.Prophysicians10pinion);
                param.Add(":PROPHYSICIANS2", entityData.Prophysicians2);
                param.Add(":PROPHYSICIANS20PINION", entityData.Prophysicians20pinion);
                param.Add(":PHARMACIST", entityData.Pharmacist);
                param.Add(":PHARMACISTOPINION", entityData.Pharmacistopinion);
                param.Add(":INFECTEDOCTOR", entityData.Infectedoctor);
                param.Add(":INFECTEDDOCTOROPIION", entityData.Infecteddoctoropiion);
                param.Add(":MICROORGANISMDOCTOR", entityData.Microorganismdoctor);
                param.Add(":MICROORGANISMDOCTOROPINION", entityData.Microorganismdoctoropinion);
                param.Add(":SUMMARYCOMMENTS", entityData.Summarycomments);
                param.Add(":CONSULTATIONRESULTS", entityData.Consultationresults);
                param.Add(":OPERATORID", entityData.Operatorid);
                param.Add(":OPERATEDATE", entityData.Operatedate);
                // Returns the value that ExecuteNonQuery reports for the update.
                return data.ExecuteNonQuery(stringSql, param);
            }
            catch (Exception e)
            {

                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询列表
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public DataSet selectInfoList(string userid)
        {
            try
            {
                // Lists every application in which userid appears in any of the five reviewer
                // columns. The bound value is on the left of IN, so one parameter checks all five
                // columns. The result includes INHOSID and OPERATEDATE, which are the two values
                // the DateTime selectCount and updateResult need to open and answer an
                // application.
                string stringSql = @"SELECT C.INHOSID,I.PATIENTNAME,I.SEX,I.AGE, T.OFFICE,U.USERNAME,U1.USERNAME,U2.USERNAME,U3.USERNAME,U4.USERNAME ,C.OPERATEDATE 
                                     FROM 
                                     C_ANTIMICROBIALDRUGSUSEAPPLY C 
                                     LEFT JOIN H_INHOS_RECORD D ON D.INHOSID=C.INHOSID 
                                     LEFT JOIN T_OFFICE T ON  T.OFFICEID=D.INHOSOFFICEID
                                     LEFT JOIN T_PATIENT_INFO I ON D.DIAGNOSEID=I.DIAGNOSEID
                                     LEFT JOIN  T_USERS U ON U.USERID=C.PROPHYSICIANS1 
                                     LEFT JOIN  T_USERS U1 ON U1.USERID=C.PROPHYSICIANS2 
                                     LEFT JOIN  T_USERS U2 ON U2.USERID=C.PHARMACIST 
                                     LEFT JOIN  T_USERS U3 ON U3.USERID=C.INFECTEDOCTOR 
                                     LEFT JOIN  T_USERS U4 ON U4.USERID=C.MICROORGANISMDOCTOR  WHERE :USERID IN (c.PROPHYSICIANS1,c.PROPHYSICIANS2,c.PHARMACIST,c.INFECTEDOCTOR,c.MICROORGANISMDOCTOR)";
                // Only the reviewer id is bound; the rest of the statement is fixed.
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":USERID", userid);
                return data.ExecuteDataset(stringSql, param);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询列表
        /// </summary>
        /// <param name="dt1">起始日期</param>
        /// <param name="dt2">截止日期</param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public DataSet selectInfoList(DateTime dt1, DateTime dt2, string userid)
        {
            try
            {
                // The same listing as selectInfoList(userid), limited to rows whose OPERATEDATE
                // falls between dt1 and dt2. BETWEEN includes both ends, and a dt1 later than dt2
                // matches no row.
                string stringSql = @"SELECT C.INHOSID, I.PATIENTNAME,I.SEX,I.AGE, T.OFFICE,U.USERNAME,U1.USERNAME,U2.USERNAME,U3.USERNAME,U4.USERNAME ,C.OPERATEDATE 
                                     FROM 
                                     C_ANTIMICROBIALDRUGSUSEAPPLY C 
                                     LEFT JOIN H_INHOS_RECORD D ON D.INHOSID=C.INHOSID 
                                     LEFT JOIN T_OFFICE T ON  T.OFFICEID=D.INHOSOFFICEID
                                     LEFT JOIN T_PATIENT_INFO I ON D.DIAGNOSEID=I.DIAGNOSEID
                                     LEFT JOIN  T_USERS U ON U.USERID=C.PROPHYSICIANS1 
                                     LEFT JOIN  T_USERS U1 ON U1.USERID=C.PROPHYSICIANS2 
                                     LEFT JOIN  T_USERS U2 ON U2.USERID=C.PHARMACIST 
                                     LEFT JOIN  T_USERS U3 ON U3.USERID=C.INFECTEDOCTOR 
                                     LEFT JOIN  T_USERS U4 ON U4.USERID=C.MICROORGANISMDOCTOR WHERE :USERID IN (c.PROPHYSICIANS1,c.PROPHYSICIANS2,c.PHARMACIST,c.INFECTEDOCTOR,c.MICROORGANISMDOCTOR)  
                                     AND C.OPERATEDATE BETWEEN  :DT1 AND :DT2";
                // The two bounds are bound as DateTime values, not built into text like the
                // operate-date key elsewhere in this class.
                QueryParameterCollection param = new QueryParameterCollection(3);
                param.Add(":USERID", userid);
                param.Add(":DT1", dt1);
                param.Add(":DT2", dt2);
                return data.ExecuteDataset(stringSql, param);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取医嘱上的特殊用药原因；
        /// </summary>
        /// <param name="inhosID"></param>
        /// <param name="parentNo"></param>
        /// <param name="childNo"></param>
        /// <param name="longortemp"></param>
        /// <returns></returns>
        public DataSet selectSpecialResorn(string inhosID, string parentNo, string childNo, string longortemp)
        {
            try
            {
                string stringSql = "";
                // longortemp 1 reads from C_LONGTERMMEDORD, and any other number reads from
                // C_TEMPMEDORD. A null string converts to 0 and goes to C_TEMPMEDORD. Non-numeric
                // text makes Convert.ToInt32 throw, and that exception is rethrown as
                // LogonException.
                if (Convert.ToInt32(longortemp) ==1)
                {
                    stringSql = @"SELECT AUSESPECIALDRUGR FROM C_LONGTERMMEDORD C WHERE C.INHOSID=:INHOSID AND C.PARENTNO=:PARENTNO AND C.CHILDNO=:CHILDNO ";
                }
                else
                {
                    stringSql = @"SELECT AUSESPECIALDRUGR FROM C_TEMPMEDORD C WHERE C.INHOSID=:INHOSID AND C.PARENTNO=:PARENTNO AND C.CHILDNO=:CHILDNO ";
                }
                // Both queries use the same three placeholders, so one parameter set serves either
                // table.
                QueryParameterCollection param = new QueryParameterCollection(3);
                param.Add(":INHOSID", inhosID);
                // parentNo and childNo are bound here as strings, while selectCount writes them
                // into the SQL as ints.
                param.Add(":PARENTNO", parentNo);
                param.Add(":CHILDNO", childNo);
                // Returns the AUSESPECIALDRUGR column for the order identified by the
                // hospitalisation id and its parent and child numbers.
                return data.ExecuteDataset(stringSql, param);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
