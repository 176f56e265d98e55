/*
 * Exposes the MobileDoctorDAO queries and updates to callers as a thin business layer. Every
 * public method gets an IDataAccess from DataAccessFactory.instance, opens it, builds a
 * MobileDoctorDAO on it, passes its arguments on and hands back the DAO's result. The connection
 * is closed in a finally block, and any exception thrown inside the try is rethrown as
 * LogonException with the original message and inner exception. The class has no fields, so calls
 * share no state here and need no set order. SetCheckInfo alone adds logic: it reads for an
 * existing check record, then has the DAO add or update.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Sylatro.Data;                              //数据库访问
using Sylatro.ExceptionManagement;               //异常处理
using EntityData.His.MobileDoctor;
using System.Data.SqlClient;
using EntityDAO.His.MobileDoctor;

namespace BusinessRules.His.MobileDoctor
{
    /// <summary>
    /// Has no fields and no constructor logic, so nothing is kept between calls on an instance;
    /// every method acquires and releases its own data access within the single call.
    /// </summary>
    public class MobileDoctorRules
    {
        /// <summary>
        /// Forwards OFFICEID unchanged to the DAO method of the same name; no null or empty check
        /// is made here, so such values reach the DAO as given.
        /// </summary>
        public DataSet GetInHosPatientByMedord(string OFFICEID)
        {
            // The access object is created inside the method and referenced only by this local, so
            // it is used for exactly this one call.
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            // Open runs before the try: if it throws, the exception reaches the caller as is, not
            // wrapped in LogonException, and the finally block with Close never runs.
            DataAccess.Open();
            try
            {
                // The DAO is given the already opened access object, so its commands run on this
                // connection; closing is left to the finally block below.
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                // Returning from inside try still runs the finally block first, so the connection
                // is closed before the caller receives the DataSet.
                return dao.GetInHosPatientByMedord(OFFICEID);
            }
            catch (Exception ex)
            {
                // Any exception type from DAO construction or the query becomes LogonException,
                // keeping ex.Message and keeping ex as the inner exception, so callers catch one
                // type and can still reach the original through InnerException.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs whether the query returned or threw, so each successful Open is paired with
                // one Close.
                DataAccess.Close();
            }
        }

        /// <summary>
        /// Six-argument overload that also passes OPERATETIME; its DAO counterpart is the lookup
        /// SetCheckInfo uses for every order type other than "临时", after converting list items to
        /// DateTime and int.
        /// </summary>
        public DataSet GetInHosMEDORDCHECK(string INHOSID, string INHOSTIMES, string MEDORDTYPE, string PARENTNO,
            DateTime OPERATETIME, int EXECTIMES)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                // INHOSTIMES is a string here but InhosTimes is an int in GetCheckYp, so callers
                // pass that value in different forms to the two methods.
                return dao.GetInHosMEDORDCHECK(INHOSID, INHOSTIMES, MEDORDTYPE, PARENTNO, OPERATETIME, EXECTIMES);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        /// <summary>
        /// Five-argument overload without OPERATETIME; its DAO counterpart is the lookup
        /// SetCheckInfo uses when the order type is exactly "临时".
        /// </summary>
        public DataSet GetInHosMEDORDCHECK(string INHOSID, string INHOSTIMES, string MEDORDTYPE, string PARENTNO,
            int EXECTIMES)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.GetInHosMEDORDCHECK(INHOSID, INHOSTIMES, MEDORDTYPE, PARENTNO, EXECTIMES);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        /// <summary>
        /// Two-argument form; TRUEOPERATEDATE is passed as a full DateTime, any time-of-day part
        /// included, since nothing here truncates it.
        /// </summary>
        public DataSet GetExecReportByDate(string InhosID, DateTime TRUEOPERATEDATE)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.GetExecReportByDate(InhosID, TRUEOPERATEDATE);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        /// <summary>
        /// Same as the two-argument form but also hands ExecType to the DAO's three-argument
        /// overload; a null ExecType is passed through unchanged.
        /// </summary>
        public DataSet GetExecReportByDate(string InhosID, DateTime TRUEOPERATEDATE, string ExecType)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.GetExecReportByDate(InhosID, TRUEOPERATEDATE, ExecType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        /// <summary>
        /// Single-argument pass-through; any exception the DAO raises for this officeID surfaces to
        /// the caller as LogonException.
        /// </summary>
        public DataSet GetAllPatientInfoByOfficeID(string officeID)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.GetAllPatientInfoByOfficeID(officeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        /// <summary>
        /// Looks up by InHosNo, a different key name from the InHosID used by most other methods
        /// here; the value is forwarded without conversion.
        /// </summary>
        public DataSet FindInHosInfo(string InHosNo)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.FindInHosInfo(InHosNo);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }


        /// <summary>
        /// Five-argument overload that adds Operatetime; it comes last, after Exectimes, unlike
        /// GetInHosMEDORDCHECK where OPERATETIME comes before EXECTIMES.
        /// </summary>
        public DataSet GetCheckYp(string InHosID, int InhosTimes, string ParentNo, int Exectimes, DateTime Operatetime)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.GetCheckYp(InHosID, InhosTimes, ParentNo, Exectimes, Operatetime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        /// <summary>
        /// Overload without Operatetime, with the same four leading parameters in the same order as
        /// the five-argument form.
        /// </summary>
        public DataSet GetCheckYp(string InHosID, int InhosTimes, string ParentNo, int Exectimes)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.GetCheckYp(InHosID, InhosTimes, ParentNo, Exectimes);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }


        /// <summary>
        /// Takes the same four parameters as the four-argument GetCheckYp and forwards them in the
        /// same order, but to a separate DAO method.
        /// </summary>
        public DataSet GetCheckTempYp(string InHosID, int InhosTimes, string ParentNo, int Exectimes)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.GetCheckTempYp(InHosID, InhosTimes, ParentNo, Exectimes);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        /// <summary>
        /// Stores a check record given as a positional list of strings, choosing add or update by
        /// first querying for an existing record. Layout: entity[0] is the order type, entity[1] to
        /// entity[3] go to INHOSID, INHOSTIMES and PARENTNO; for "临时" entity[4] is the exec count,
        /// otherwise entity[4] is the operate time and entity[5] the exec count. A null list throws
        /// at entity[0] and leaves as LogonException. The whole list and iscomplete go on to the
        /// DAO write unchanged.
        /// </summary>
        public void SetCheckInfo(List<string> entity,bool iscomplete)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                // Starts as null so the emptiness check below also covers a lookup that returns
                // null.
                DataSet set = null;
                // C# string == is an exact ordinal comparison: any other value, including null or
                // "临时" with extra spaces, takes the else branch and then needs six items.
                if(entity[0]=="临时")
                {
                     // Needs at least five items; entity[4] is parsed with Convert.ToInt32, so "3"
                     // gives 3, a null item gives 0 and text like "abc" throws FormatException.
                     // Example: {"临时","A1","2","P1","3"} queries with ("A1","2","临时","P1",3).
                     set = dao.GetInHosMEDORDCHECK(entity[1], entity[2], entity[0], entity[3],Convert.ToInt32( entity[4]));
                }
                else
                {
                     // Needs at least six items: entity[4] must parse as a DateTime and entity[5]
                     // as an int; a five-item list throws ArgumentOutOfRangeException here,
                     // wrapped as LogonException like the rest.
                     set = dao.GetInHosMEDORDCHECK(entity[1], entity[2], entity[0], entity[3],Convert.ToDateTime( entity[4]),Convert.ToInt32( entity[5]));
                }
                // A missing DataSet or an empty first table means no record yet. Only Tables[0] is
                // read, so rows in a later table do not count, and a DataSet with no tables at all
                // throws here. The || short-circuits, so Tables is not touched when set is null.
                if ((set == null) || (set.Tables[0].Rows.Count <= 0))
                {
                     // No existing record: the DAO write is called with the literal mode "add".
                     dao.SetCheckInfo(entity, "add",iscomplete);
                }
                else
                {
                     // At least one row found: mode "update". The DAO learns which path was taken
                     // only through this string.
                     dao.SetCheckInfo(entity, "update",iscomplete);
                }
            }
            catch (Exception ex)
            {
                // Failures from the lookup, the conversions and the write all surface as
                // LogonException; the read and the write share this one connection, but no
                // transaction is started here.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }


        /// <summary>
        /// Forwards CHECKOFFICEID unchanged; its name differs from the OFFICEID used elsewhere, and
        /// nothing here relates the two.
        /// </summary>
        public DataSet GetCheckitemInfo(string CHECKOFFICEID)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.GetCheckitemInfo(CHECKOFFICEID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }


        /// <summary>
        /// Passes the CheckItemsData object to the DAO and returns its int result untouched; the
        /// object is not validated here.
        /// </summary>
        public int Update(CheckItemsData entity)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.Update(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        /// <summary>
        /// Counterpart of Update for new items; unlike SetCheckInfo there is no existence check, so
        /// choosing Insert or Update is left to the caller.
        /// </summary>
        public int Insert(CheckItemsData entity)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.Insert(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        /// <summary>
        /// No check that starttime precedes endtimes; an inverted range is passed to the DAO as
        /// given. medtype and geshi are forwarded as plain ints.
        /// </summary>
        public DataSet FindTransfusionInhosid(string inhosid, DateTime starttime, DateTime endtimes, int medtype,int geshi)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.FindTransfusionInhosid(inhosid, starttime,endtimes,medtype,geshi);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }


        /// <summary>
        /// Same shape as FindTransfusionInhosid with officeid in place of inhosid; the two call
        /// separate DAO methods.
        /// </summary>
        public DataSet FindTransfusionOffice(string officeid, DateTime starttime, DateTime endtimes, int medtype, int geshi)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.FindTransfusionOffice(officeid, starttime, endtimes, medtype, geshi);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        /// <summary>
        /// Parameterless lookup; the only failure points are Open, which throws unwrapped, and the
        /// DAO call, whose errors become LogonException.
        /// </summary>
        public DataSet FindAllOperator()
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.FindAllOperator();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        /// <summary>
        /// Also parameterless; it opens and closes its own connection, so calling it right after
        /// FindAllOperator reuses nothing from that call.
        /// </summary>
        public DataSet FindAllNotStop()
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.FindAllNotStop();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        /// <summary>
        /// type and inputid go to the DAO together; how type selects the lookup is decided there,
        /// not here.
        /// </summary>
        public DataSet SupperFindAllInfo(string type, string inputid)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                DataSet ds = null;
                // Assigning to ds before returning behaves the same as returning the call
                // directly; the finally block still closes the connection first.
                ds = dao.SupperFindAllInfo(type, inputid);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        /// <summary>
        /// Time bounds and state arrive as strings, not DateTime, and are passed on unparsed, so
        /// their format is set between the caller and the DAO; a malformed value can only fail
        /// inside the DAO.
        /// </summary>
        public DataSet FindAllVeinDroppingBillFromMedOrdByOfficeV3(string inHosOfficeId, string state,string startTime, string endTime)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.FindAllVeinDroppingBillFromMedOrdByOfficeV3(inHosOfficeId, state, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        /// <summary>
        /// InHosID counterpart of the office form, taking state, startTime and endTime in the same
        /// order after the id.
        /// </summary>
        public DataSet FindAllVeinDroppingBillFromMedOrdByInhosIDV3(string inHosId,string state, string startTime, string endTime)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.FindAllVeinDroppingBillFromMedOrdByInhosIDV3(inHosId, state, startTime,endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        /// <summary>
        /// 查询护理文书接口-单个患者总结
        /// </summary>
        public DataSet GetCTENDDETAIL(string INHOSID, int CURRENTINHOSMARK, DateTime TENDDATE)
       {
           IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
           DataAccess.Open();
           try
           {
               MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
               // Three-argument form adds TENDDATE; CURRENTINHOSMARK is an int forwarded as is.
               return dao.GetCTENDDETAIL(INHOSID, CURRENTINHOSMARK, TENDDATE);
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
           finally
           {
               DataAccess.Close();
           }
       }
        /// <summary>
        /// Overload without TENDDATE, forwarding only INHOSID and CURRENTINHOSMARK to the DAO's
        /// two-argument form.
        /// </summary>
        public DataSet GetCTENDDETAIL(string INHOSID, int CURRENTINHOSMARK)
       {
           IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
           DataAccess.Open();
           try
           {
               MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
               return dao.GetCTENDDETAIL(INHOSID, CURRENTINHOSMARK);
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
           finally
           {
               DataAccess.Close();
           }
       }
        /// <summary>
        /// 查询护理文书接口-入量接口
        /// </summary>
        public DataSet GetRuLiang(string INHOSID, DateTime EXECDATE)
       {
           IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
           DataAccess.Open();
           try
           {
               MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
               // Single EXECDATE form; the DateTime is forwarded whole, time part included.
               return dao.GetRuLiang(INHOSID, EXECDATE);
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
           finally
           {
               DataAccess.Close();
           }
       }
        /// <summary>
        /// Range form taking STAEXECDATE and ENDEXECDATE; as elsewhere, the range is neither
        /// ordered nor checked here.
        /// </summary>
        public DataSet GetRuLiang(string INHOSID, DateTime STAEXECDATE,DateTime ENDEXECDATE)
       {
           IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
           DataAccess.Open();
           try
           {
               MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
               return dao.GetRuLiang(INHOSID, STAEXECDATE, ENDEXECDATE);
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
           finally
           {
               DataAccess.Close();
           }
       }
        /// <summary>
        /// 护理记录单
        /// </summary>
        public DataSet GetTendRecord(string inHosID,int INHOSTIMES, bool iszy, DateTime startTime, DateTime endTime, int tendType)
       {
           IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
           DataAccess.Open();
           try
           {
               MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
               // Six values pass through in order; iszy and tendType are forwarded without
               // interpretation, and startTime and endTime are not validated.
               return dao.GetTendRecord(inHosID,INHOSTIMES,iszy,startTime, endTime, tendType);
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
           finally
           {
               DataAccess.Close();
           }
       }

       
        /// <summary>
        /// 获取一次性皮试药效观察
        /// </summary>
        public DataSet GetTEMPIRRRESULT(string INHOSID)
       {
           IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
           DataAccess.Open();
           try
           {
               MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
               // Looks up by INHOSID alone; whatever DataSet the DAO builds, empty or not, is
               // returned with no null check here.
               return dao.GetTEMPIRRRESULT(INHOSID);
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
           finally
           {
               DataAccess.Close();
           }
       }


        /// <summary>
        /// GetMEDORDBK and GetMEDORDBKData take the same single INHOSID but call different DAO
        /// methods, so they are not interchangeable.
        /// </summary>
        public DataSet GetMEDORDBK(string INHOSID)
       {
           IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
           DataAccess.Open();
           try
           {
               MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
               return dao.GetMEDORDBK(INHOSID);
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
           finally
           {
               DataAccess.Close();
           }
       }
        /// <summary>
        /// Same connection handling as GetMEDORDBK; only the DAO method called differs.
        /// </summary>
        public DataSet GetMEDORDBKData(string INHOSID)
       {
           IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
           DataAccess.Open();
           try
           {
               MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
               return dao.GetMEDORDBKData(INHOSID);
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
           finally
           {
               DataAccess.Close();
           }
       }
        /// <summary>
        /// Looks up by INHOSID and TENDDATE; because it opens and closes its own connection, it can
        /// be called between other nursing-record queries without anything staying open.
        /// </summary>
        public DataSet GetCTENDRECORDOPERATORID(string INHOSID, DateTime TENDDATE)
       {
           IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
           DataAccess.Open();
           try
           {
               MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
               return dao.GetCTENDRECORDOPERATORID(INHOSID, TENDDATE);
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
           finally
           {
               DataAccess.Close();
           }
       }


        /// <summary>
        /// 护理文书助手
        /// </summary>
        public DataSet GetMTENDASSISTANT()
       {
           IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
           DataAccess.Open();
           try
           {
               MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
               // Parameterless form returns the DAO's full result; the overload below passes an ID
               // as well.
               return dao.GetMTENDASSISTANT();
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
           finally
           {
               DataAccess.Close();
           }
       }
        /// <summary>
        /// ID is a string here and in DeleteASSISTANT and UpdateASSISTANT, so the same value can be
        /// passed to all three.
        /// </summary>
        public DataSet GetMTENDASSISTANT(string ID)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.GetMTENDASSISTANT(ID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        /// <summary>
        /// Returns the DAO's int unchanged; nothing here checks it, so a caller that needs to know
        /// what happened must inspect that value itself.
        /// </summary>
        public int DeleteASSISTANT(string ID)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.DeleteASSISTANT(ID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        /// <summary>
        /// Takes no ID, unlike UpdateASSISTANT and DeleteASSISTANT; OPERATORID is accepted here but
        /// not by UpdateASSISTANT.
        /// </summary>
        public int AddASSISTANT(string SPELLNO,string NAME,string CONTENT,string OPERATORID)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.AddASSISTANT(SPELLNO, NAME, CONTENT, OPERATORID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }
        /// <summary>
        /// Four strings pass through in order; this update takes no operator id.
        /// </summary>
        public int UpdateASSISTANT(string ID, string SPELLNO, string NAME, string CONTENT)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.UpdateASSISTANT(ID, SPELLNO, NAME, CONTENT);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        /// <summary>
        /// Single-time form of GetMTENDRECORDISSUM; time is forwarded whole.
        /// </summary>
        public DataSet GetMTENDRECORDISSUM(string INHOSID, DateTime time)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.GetMTENDRECORDISSUM(INHOSID, time);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }
        /// <summary>
        /// Range form; STATENDTIME and ENDTENDTIME go to the DAO in that order, with no swap if
        /// they are reversed.
        /// </summary>
        public DataSet GetMTENDRECORDISSUM(string INHOSID, DateTime STATENDTIME, DateTime ENDTENDTIME)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.GetMTENDRECORDISSUM(INHOSID, STATENDTIME, ENDTENDTIME);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }
        //删除某天护理文书的记录
        public int DeleteMTENDRECORD(string inhosid,DateTime tendtime,string deloperatorid)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                // deloperatorid is forwarded alongside the id and the time; the int result is
                // returned as the DAO reports it.
                return dao.DeleteMTENDRECORD(inhosid, tendtime, deloperatorid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }


        /// <summary>
        /// Takes only OFFICEID, no time bounds, and returns the DAO's DataSet as is.
        /// </summary>
        public DataSet GetINHOSRECORDTJByOFFICEID(string OFFICEID)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.GetINHOSRECORDTJByOFFICEID(OFFICEID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }



        /// <summary>
        /// INHOSID comes last here, while the Cz, Kf, Jd, Zs and Ps methods below put it third;
        /// keep the argument order straight when calling.
        /// </summary>
        public DataSet GetINFUSIONCANCEL(string OFFICEID, DateTime EXECDATE, int LONGTEMPTYPE, string INHOSID)
       {
           IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
           DataAccess.Open();
           try
           {
               MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
               return dao.GetINFUSIONCANCEL(OFFICEID, EXECDATE, LONGTEMPTYPE, INHOSID);
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
           finally
           {
               DataAccess.Close();
           }
       }
        /// <summary>
        /// Five-argument form with INHOSID between type and the time range; the four-argument
        /// overload below drops only INHOSID.
        /// </summary>
        public DataSet GetCzByOFFICEID(string OFFICEID, int type, string INHOSID,DateTime statime, DateTime endtime)
       {
           IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
           DataAccess.Open();
           try
           {
               MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
               return dao.GetCzByOFFICEID(OFFICEID, type,INHOSID, statime,endtime);
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
           finally
           {
               DataAccess.Close();
           }
       }
        /// <summary>
        /// Without INHOSID; overload resolution picks this form when the third argument is a
        /// DateTime rather than a string.
        /// </summary>
        public DataSet GetCzByOFFICEID(string OFFICEID, int type, DateTime statime, DateTime endtime)
       {
           IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
           DataAccess.Open();
           try
           {
               MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
               return dao.GetCzByOFFICEID(OFFICEID, type, statime, endtime);
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
           finally
           {
               DataAccess.Close();
           }
       }
        /// <summary>
        /// The Kf pair mirrors the Cz pair parameter for parameter, forwarding to the DAO's
        /// GetKfByOFFICEID overloads.
        /// </summary>
        public DataSet GetKfByOFFICEID(string OFFICEID, int type, string INHOSID, DateTime statime, DateTime endtime)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.GetKfByOFFICEID(OFFICEID, type, INHOSID, statime, endtime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }
        /// <summary>
        /// Office-only Kf form; statime and endtime are not checked against each other.
        /// </summary>
        public DataSet GetKfByOFFICEID(string OFFICEID, int type, DateTime statime, DateTime endtime)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.GetKfByOFFICEID(OFFICEID, type, statime, endtime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }
        /// <summary>
        /// Jd form with INHOSID, in the same argument order as the other five-argument methods of
        /// this group.
        /// </summary>
        public DataSet GetJdByOFFICEID(string OFFICEID, int type, string INHOSID, DateTime statime, DateTime endtime)
       {
           IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
           DataAccess.Open();
           try
           {
               MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
               return dao.GetJdByOFFICEID(OFFICEID, type,INHOSID, statime, endtime);
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
           finally
           {
               DataAccess.Close();
           }
       }
        /// <summary>
        /// Jd form without INHOSID, forwarding the remaining four values in order.
        /// </summary>
        public DataSet GetJdByOFFICEID(string OFFICEID, int type, DateTime statime, DateTime endtime)
       {
           IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
           DataAccess.Open();
           try
           {
               MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
               return dao.GetJdByOFFICEID(OFFICEID, type, statime, endtime);
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
           finally
           {
               DataAccess.Close();
           }
       }
        /// <summary>
        /// Zs form with INHOSID; like its siblings it has no validation and only wraps DAO
        /// failures.
        /// </summary>
        public DataSet GetZsByOFFICEID(string OFFICEID, int type, string INHOSID, DateTime statime, DateTime endtime)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.GetZsByOFFICEID(OFFICEID, type, INHOSID, statime, endtime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }
        /// <summary>
        /// Zs form without INHOSID.
        /// </summary>
        public DataSet GetZsByOFFICEID(string OFFICEID, int type, DateTime statime, DateTime endtime)
       {
           IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
           DataAccess.Open();
           try
           {
               MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
               return dao.GetZsByOFFICEID(OFFICEID, type, statime, endtime);
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
           finally
           {
               DataAccess.Close();
           }
       }
        /// <summary>
        /// Ps form with INHOSID; the int type is forwarded without interpretation.
        /// </summary>
        public DataSet GetPsByOFFICEID(string OFFICEID, int type, string INHOSID, DateTime statime, DateTime endtime)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
                return dao.GetPsByOFFICEID(OFFICEID, type, INHOSID, statime, endtime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }
        /// <summary>
        /// Ps form without INHOSID, completing the set of paired overloads.
        /// </summary>
        public DataSet GetPsByOFFICEID(string OFFICEID, int type, DateTime statime, DateTime endtime)
       {
           IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
           DataAccess.Open();
           try
           {
               MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
               return dao.GetPsByOFFICEID(OFFICEID, type, statime, endtime);
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
           finally
           {
               DataAccess.Close();
           }
       }
        /// <summary>
        /// Takes only INHOSID and returns the DAO's DataSet; any error after Open still leaves the
        /// connection closed by the finally block.
        /// </summary>
        public DataSet GetINHOSTIMESByINHOSID(string INHOSID)
       {
           IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
           DataAccess.Open();
           try
           {
               MobileDoctorDAO dao = new MobileDoctorDAO(DataAccess);
               return dao.GetINHOSTIMESByINHOSID(INHOSID);
           }
           catch (Exception ex)
           {
               throw new LogonException(ex.Message, ex);
           }
           finally
           {
               DataAccess.Close();
           }
       }

    }
}
