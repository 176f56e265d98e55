/*
 * Puts a remotable front over EPathologicalInstorageRules. It derives from MarshalByRefObject, so
 * a client in another application domain works through a proxy and each call runs where the object
 * lives. Every method that does work follows one pattern: it builds a new rules object, passes its
 * arguments through unchanged and in the same order, and returns the result as is. Any exception
 * on that path is caught and rethrown as Sylatro.ExceptionManagement.LogonException. The facade
 * has no fields, so calls share no state and need no order; two QueryComprehensive overloads only
 * fill in defaults and forward to the five-argument one.
 */
using System;
using System.Data;
using System.Collections;
using BusinessFacade.His.Common;
using BusinessRules.His.Common;
using EntityData.His.Common;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// Because the base is MarshalByRefObject, a remotely activated instance lives under a remoting
	/// lease, and no lifetime override appears in this class, so the default lease applies.
	/// </summary>
	public class EPathologicalInstorageFacade : MarshalByRefObject
	{
		/// <summary>
		/// Needs no setup, because every method builds its own rules object; a newly constructed
		/// facade is ready for any call in any order.
		/// </summary>
		public EPathologicalInstorageFacade()
		{
		}

		/// <summary>
		/// Hands the whole DataSet to the rules' insertEntity; the facade neither reads nor
		/// validates its tables, so the rules decide which tables and rows must be present.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// A new rules object per call means nothing from an earlier call, such as a failed
				// insert, carries over into this one.
				EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
				rules.insertEntity(entityData);
			}
			catch (Exception ex)
			{
				// The wrapper keeps ex.Message as its own message and ex as InnerException, so a
				// caller that catches LogonException must look at InnerException to learn the real
				// exception type; the outer stack trace starts at this throw.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Same path as insertEntity but ends in the rules' updateEntity; a DataSet with no pending
		/// changes is still passed on, and the rules decide what that does.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
				rules.updateEntity(entityData);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
        /// <summary>
        /// 估修改，上传
        /// </summary>
        public void updateEntity_recall(DataSet entityData, string workkind, bool bStartUsingERP)
        {
            // workkind and bStartUsingERP go through untouched next to the DataSet; the facade
            // gives neither any meaning, so the rules' updateEntity_recall fixes their allowed
            // values.
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                rules.updateEntity_recall(entityData, workkind, bStartUsingERP);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
		/// <summary>
		/// Ends in the rules' deleteEntity with the caller's DataSet; a failure there reaches the
		/// caller only as a LogonException, and nothing is undone at this layer.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
				rules.deleteEntity(entityData);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Takes the key as object, so any single value fits; an argument whose static type is
		/// ArrayList binds to the overload below instead, because C# prefers the more specific
		/// parameter type.
		/// </summary>
		public DataSet  FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
				return rules.FindByPrimaryKey( strKeyValue);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// Takes several key values in one ArrayList; a list held in a variable typed as object
		/// would bind to the overload above, so the caller's variable type chooses the path.
		/// </summary>
		public DataSet  FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				EPathologicalInstorageRules  rules = new EPathologicalInstorageRules();
				return rules.  FindByPrimaryKey(KeyValue);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Returns the rules' DataSet unchanged, null included if the rules return null; workkind
		/// and usingerp get no checking at this layer.
		/// </summary>
		public DataSet  GetPathologicalList(string workkind,bool usingerp)
		{
			try
			{
				EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
				return rules.GetPathologicalList(workkind, usingerp);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// Adds iOffice in front of workkind and usingerp; both leading arguments are strings, so
		/// swapping them still compiles and sends the values to the wrong parameters.
		/// </summary>
		public DataSet GetPathologicalList(string iOffice,string workkind,bool usingerp)
		{
			try
			{
				EPathologicalInstorageRules rules = new EPathologicalInstorageRules() ;
				return rules.GetPathologicalList(iOffice, workkind, usingerp);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Returns a typed EPathologicalInstorageData rather than a plain DataSet; intDqLs is
		/// forwarded as given, with no range check here.
		/// </summary>
		public EPathologicalInstorageData FindPathologicalInfoByPathologicalNum(string strPathologicalNum, int intDqLs)
		{
			try
			{
				EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
				return rules.FindPathologicalInfoByPathologicalNum(strPathologicalNum, intDqLs);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// inhosid, iCurrentInhosMark and intDqLs are forwarded in order; the two ints sit next to
		/// each other, so a swapped pair still compiles and reaches the rules reversed.
		/// </summary>
		public EPathologicalInstorageData FindPathologicalInfoByInhosidAndMark(string strInhosid, int iCurrentInhosMark, int intDqLs)
		{
			try
			{
				EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
				return rules.FindPathologicalInfoByInhosidAndMark(strInhosid, iCurrentInhosMark, intDqLs);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Calls the rules' FindInstoragePathologicalInfoByPathologicalNum, a different method from
		/// the FindPathologicalInfoByPathologicalNum used above, and takes no intDqLs.
		/// </summary>
		public EPathologicalInstorageData FindInstoragePathologicalInfoByPathologicalNum(string strPathologicalNum)
		{
			try
			{
				EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
				return rules.FindInstoragePathologicalInfoByPathologicalNum(strPathologicalNum);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Office, workkind and usingerp go through in that order; an empty or null office string
        /// is not screened here and reaches the rules as given.
        /// </summary>
        public EPathologicalInstorageData FindPathologicalInfoByOffice(string strOffice, string workkind, bool usingerp)
		{
			try
			{
				EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
				return rules.FindPathologicalInfoByOffice(strOffice,workkind,usingerp);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Same shape as the office lookup, keyed by inhosid instead, with the same lack of
		/// screening on the key.
		/// </summary>
		public EPathologicalInstorageData FindPathologicalInfoByInhosid(string strInhosid, string workkind, bool usingerp)
		{
			try
			{
				EPathologicalInstorageRules rules = new EPathologicalInstorageRules() ;
				return rules.FindPathologicalInfoByInhosid(strInhosid,workkind,usingerp);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// The range is forwarded without checking that iStartTime comes before iEndTime; a
		/// reversed range reaches the rules as is.
		/// </summary>
		public EPathologicalInstorageData FindPathologicalInfoByDate(DateTime iStartTime, DateTime iEndTime,string workkind,bool usingerp)
		{
			try
			{
				EPathologicalInstorageRules rules = new EPathologicalInstorageRules() ;
				return rules.FindPathologicalInfoByDate(iStartTime, iEndTime ,workkind,usingerp);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Instorage-date query with only the two bounds; the overloads further down add an Amount
		/// or an office string and each ends in the rules overload with the matching parameter
		/// list.
		/// </summary>
		public EPathologicalInstorageData QueryPathologicalInstorageInfoByInstorageDate(DateTime strBeginDate, DateTime strEndDate)
		{
			try
			{
				EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
				return rules.QueryPathologicalInstorageInfoByInstorageDate(strBeginDate,strEndDate);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Amount is passed unchanged; zero or negative values are not rejected at this layer.
		/// </summary>
		public EPathologicalInstorageData QueryPathologicalInstorageInfoByInstorageDate(DateTime strBeginDate, DateTime strEndDate, int Amount)
		{
			try
			{
				EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
				return rules.QueryPathologicalInstorageInfoByInstorageDate(strBeginDate,strEndDate,Amount);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// Forwards to the rules' out-of-hospital-date query instead of the instorage-date one; the
		/// forwarding is otherwise identical.
		/// </summary>
		public EPathologicalInstorageData QueryPathologicalInstorageInfoByOutHosDate(DateTime strBeginDate, DateTime strEndDate)
		{
			try
			{
				EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
				return rules.QueryPathologicalInstorageInfoByOutHosDate(strBeginDate,strEndDate);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// An int third argument binds to this overload and a string one to the strOutHosOffice
		/// overload below, so a literal's type alone picks the rules method that runs.
		/// </summary>
		public EPathologicalInstorageData QueryPathologicalInstorageInfoByOutHosDate(DateTime strBeginDate, DateTime strEndDate, int Amount)
		{
			try
			{
				EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
				return rules.QueryPathologicalInstorageInfoByOutHosDate(strBeginDate,strEndDate,Amount);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Adds bFlag after Amount; the rules overload with the same four parameters receives them
        /// in the same order.
        /// </summary>
        public EPathologicalInstorageData QueryPathologicalInstorageInfoByOutHosDate(DateTime strBeginDate, DateTime strEndDate, int Amount, bool bFlag)
        {
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPathologicalInstorageInfoByOutHosDate(strBeginDate, strEndDate, Amount, bFlag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// A null third argument binds here rather than to the Amount overload, since null does not
		/// convert to int; the office string is then forwarded as null.
		/// </summary>
		public EPathologicalInstorageData QueryPathologicalInstorageInfoByInstorageDate(DateTime strBeginDate, DateTime strEndDate, string strOutHosOffice)
		{
			try
			{
				EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
				return rules.QueryPathologicalInstorageInfoByInstorageDate(strBeginDate,strEndDate,strOutHosOffice);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// Out-of-hospital counterpart of the office overload above, with the same null binding
		/// rule for its third argument.
		/// </summary>
		public EPathologicalInstorageData QueryPathologicalInstorageInfoByOutHosDate(DateTime strBeginDate, DateTime strEndDate, string strOutHosOffice)
		{
			try
			{
				EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
				return rules.QueryPathologicalInstorageInfoByOutHosDate(strBeginDate,strEndDate,strOutHosOffice);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// bFlag is handed over as given; the one-argument overload below calls a separate rules
		/// overload instead of supplying a default bFlag here.
		/// </summary>
		public EPathologicalInstorageData QueryPathologicalInstorageInfoByPathologicalNum(string strPathologicalNum, bool bFlag) 
		{
			try
			{
				EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
				return rules.QueryPathologicalInstorageInfoByPathologicalNum(strPathologicalNum,bFlag);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Forwards only the number to the rules' one-argument overload; no flag is chosen at this
		/// layer.
		/// </summary>
		public EPathologicalInstorageData QueryPathologicalInstorageInfoByPathologicalNum(string strPathologicalNum) 
		{
			try
			{
				EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
				return rules.QueryPathologicalInstorageInfoByPathologicalNum(strPathologicalNum);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Keyed only by strinhosid; null or empty values are not screened here and go straight to
		/// the rules.
		/// </summary>
		public EPathologicalInstorageData QueryPathologicalInstorageInfoByInhosid(string strinhosid) 
		{
			try
			{
				EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
				return rules.QueryPathologicalInstorageInfoByInhosid(strinhosid);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Returns a count rather than rows, built from the same four filters that
        /// QueryPathologicalInstorageInfoCommon takes alongside startNO and endNO; if the rules
        /// throw, the caller gets a LogonException, not zero.
        /// </summary>
        public int QueryPathologicalInstorageRecordCountCommon(DateTime BeginDate, DateTime EndDate, int imode, string INHOSID)
        {
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPathologicalInstorageRecordCountCommon(BeginDate, EndDate, imode, INHOSID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 标本归档公共查询函数 增加多次入院查询
        /// </summary>
        public EPathologicalInstorageData QueryPathologicalInstorageInfoCommon(DateTime BeginDate, DateTime EndDate, int imode, int startNO, int endNO, string INHOSID, out ArrayList repeatlist)
        {
            // repeatlist is filled by the rules call; if that call throws, control leaves through
            // the LogonException and the caller never reads a list. startNO and endNO are
            // forwarded without checking their order.
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPathologicalInstorageInfoCommon(BeginDate, EndDate, imode, startNO, endNO, INHOSID, out    repeatlist);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Differs from FindPathologicalInfoByInhosidAndMark by taking no intDqLs and calling the
        /// rules' ForRecall method.
        /// </summary>
        public EPathologicalInstorageData FindPathologicalInfoByInhosidAndMarkForRecall(string strInhosid, int iCurrentInhosMark)
        {
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.FindPathologicalInfoByInhosidAndMarkForRecall(strInhosid, iCurrentInhosMark);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        //按照inhosid 查询
        public EPathologicalInstorageData QueryPIIbyInhosId(string strinhosid, int flag) 
        {
            // The QueryPII groups below share a layout: a flag form, a flag-plus-date-range form,
            // and for some keys a DataSet-returning _NotInPageNotCallBack pair; this one forwards
            // strinhosid and flag unchanged.
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbyInhosId(strinhosid,flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// BeginDate and EndDate sit between the key and flag in the rules call, exactly as in this
        /// signature.
        /// </summary>
        public EPathologicalInstorageData QueryPIIbyInhosId(string inhosid, DateTime BeginDate, DateTime EndDate, int flag) 
        {
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbyInhosId(inhosid, BeginDate, EndDate, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns a plain DataSet rather than EPathologicalInstorageData, taken from the rules
        /// method of the same name.
        /// </summary>
        public DataSet QueryPIIbyInhosId_NotInPageNotCallBack(string inhosid) 
        {
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbyInhosId_NotInPageNotCallBack(inhosid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// This date-range overload calls the rules' QueryPIIbyInhosId_InPageNotCallBack, whose
        /// name differs from this method's; the one-argument overload above calls the NotInPage
        /// method.
        /// </summary>
        public DataSet QueryPIIbyInhosId_NotInPageNotCallBack(string inhosid, DateTime BeginDate, DateTime EndDate) 
        {
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbyInhosId_InPageNotCallBack(inhosid, BeginDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        //按照病人姓名查询
         
        public EPathologicalInstorageData QueryPIIbyPatientName(string patientname, int flag) 
        {
            // Forwards patientname and flag; the name string is passed as given, with no trimming
            // or empty check here.
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbyPatientName(patientname,flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Date-bounded form of the patient-name query, with arguments in signature order.
        /// </summary>
        public EPathologicalInstorageData QueryPIIbyPatientName(string patientname,DateTime BeginDate, DateTime EndDate, int flag) 
        {
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbyPatientName(patientname, BeginDate, EndDate, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// DataSet-returning patient-name query with no date bounds, from the rules method of the
        /// same name.
        /// </summary>
        public DataSet QueryPIIbyPatientName_NotInPageNotCallBack(string patientname) 
        {
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbyPatientName_NotInPageNotCallBack(patientname);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Adds the date range to the DataSet patient-name query and forwards it to the same-named
        /// rules overload.
        /// </summary>
        public DataSet QueryPIIbyPatientName_NotInPageNotCallBack(string patientname, DateTime BeginDate, DateTime EndDate) 
        {
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbyPatientName_NotInPageNotCallBack(patientname, BeginDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }



        //按照主管大夫ID查询

        public EPathologicalInstorageData QueryPIIbyChargeDoctorId(string chargedoctorid, string ChargeDoctor, int flag) 
        {
            // Both chargedoctorid and ChargeDoctor are sent, in that order; the
            // _NotInPageNotCallBack forms below take only the id.
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbyChargeDoctorId(chargedoctorid,ChargeDoctor,flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Date-bounded form; the two strings come first, then the bounds, then flag, as in the
        /// rules call.
        /// </summary>
        public EPathologicalInstorageData QueryPIIbyChargeDoctorId(string chargedoctorid, string ChargeDoctor, DateTime BeginDate, DateTime EndDate, int flag) 
        {
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbyChargeDoctorId(chargedoctorid,ChargeDoctor,BeginDate, EndDate, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Id-only DataSet query; ChargeDoctor is not part of this path.
        /// </summary>
        public DataSet QueryPIIbyChargeDoctorId_NotInPageNotCallBack(string chargedoctorid) 
        {
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbyChargeDoctorId_NotInPageNotCallBack(chargedoctorid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Adds the date range to the id-only DataSet query.
        /// </summary>
        public DataSet QueryPIIbyChargeDoctorId_NotInPageNotCallBack(string chargedoctorid,DateTime BeginDate, DateTime EndDate) 
        {
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbyChargeDoctorId_NotInPageNotCallBack(chargedoctorid, BeginDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        //按照科室查询
        public EPathologicalInstorageData QueryPIIbyOfficeId(string chargedoctorid, int flag) 
        {
            // The first argument is named chargedoctorid yet goes to the rules'
            // QueryPIIbyOfficeId, as it does in all four office overloads.
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbyOfficeId(chargedoctorid,flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Date-bounded office query; the first argument is forwarded under the same name as above.
        /// </summary>
        public EPathologicalInstorageData QueryPIIbyOfficeId(string chargedoctorid,DateTime BeginDate, DateTime EndDate, int flag) 
        {
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbyOfficeId(chargedoctorid,BeginDate, EndDate, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// DataSet-returning office query with no date bounds.
        /// </summary>
        public DataSet QueryPIIbyOfficeId_NotInPageNotCallBack(string chargedoctorid) 
        {
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbyOfficeId_NotInPageNotCallBack(chargedoctorid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// DataSet-returning office query with the date range added.
        /// </summary>
        public DataSet QueryPIIbyOfficeId_NotInPageNotCallBack(string chargedoctorid,DateTime BeginDate, DateTime EndDate) 
        {
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbyOfficeId_NotInPageNotCallBack(chargedoctorid,BeginDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        //按科室


        public EPathologicalInstorageData QueryPIIbyAllOffice( int flag) 
        {
            // Takes no key, only flag, so the rules alone decide which offices are covered.
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbyAllOffice(flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Adds a date range to the all-office query; the bounds are not checked here.
        /// </summary>
        public EPathologicalInstorageData QueryPIIbyAllOffice(DateTime BeginDate, DateTime EndDate, int flag) 
        {
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbyAllOffice(BeginDate, EndDate, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The only parameterless query in the class; everything it returns is chosen by the rules.
        /// </summary>
        public DataSet QueryPIIbyAllOffice_NotInPageNotCallBack() 
        {
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbyAllOffice_NotInPageNotCallBack();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Date-bounded form of the parameterless DataSet query.
        /// </summary>
        public DataSet QueryPIIbyAllOffice_NotInPageNotCallBack(DateTime BeginDate, DateTime EndDate) 
        {
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbyAllOffice_NotInPageNotCallBack(BeginDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        //按照按照病种名称
        public EPathologicalInstorageData QueryPIIbySicknessName(string sicknessname, int flag)
        {
            // Forwards sicknessname and flag unchanged.
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbySicknessName(sicknessname, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Date-bounded form of the sickness-name query.
        /// </summary>
        public EPathologicalInstorageData QueryPIIbySicknessName(string sicknessname, DateTime BeginDate, DateTime EndDate, int flag)
        {
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbySicknessName(sicknessname, BeginDate, EndDate, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        //按照病种编码查询
        public EPathologicalInstorageData QueryPIIbySickenessCode(string sickenesscode, int flag)
        {
            // Forwards sickenesscode as spelled in the parameter and calls the rules'
            // QueryPIIbySickenessCode.
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbySickenessCode(sickenesscode, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Date-bounded form of the code query, arguments in signature order.
        /// </summary>
        public EPathologicalInstorageData QueryPIIbySickenessCode(string sickenesscode,DateTime BeginDate, DateTime EndDate, int flag)
        {
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbySickenessCode(sickenesscode,BeginDate, EndDate, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        //按照病种拼写号查询
        public EPathologicalInstorageData QueryPIIbySickenessSpellno(string sickenessspellno,int flag) 
        {
            // Calls the rules' QueryPIIbySicknessSpellno, spelled differently from this method's
            // own name, so a text search for one spelling will not find the other.
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbySicknessSpellno(sickenessspellno,flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Date-bounded form, also routed to the rules' QueryPIIbySicknessSpellno spelling.
        /// </summary>
        public EPathologicalInstorageData QueryPIIbySickenessSpellno(string sickenessspellno, DateTime BeginDate, DateTime EndDate, int flag)
        {
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbySicknessSpellno(sickenessspellno, BeginDate, EndDate, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        //按照手术名称查询
        public EPathologicalInstorageData QueryPIIbyOPSName(string opsname, int flag) 
        {
            // Forwards opsname and flag unchanged.
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbyOPSName(opsname,flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Date-bounded form of the operation-name query.
        /// </summary>
        public EPathologicalInstorageData QueryPIIbyOPSName(string opsname, DateTime BeginDate, DateTime EndDate, int flag) 
        {
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbyOPSName(opsname,BeginDate, EndDate, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        //按照手术编码查询
        public EPathologicalInstorageData QueryPIIbyOPSCode(string opscode, int flag) 
        {
            // Forwards opscode and flag unchanged.
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbyOPSCode(opscode, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Date-bounded form of the operation-code query.
        /// </summary>
        public EPathologicalInstorageData QueryPIIbyOPSCode(string opscode,DateTime BeginDate, DateTime EndDate, int flag) 
        {
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryPIIbyOPSCode(opscode, BeginDate, EndDate, flag);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }




        //综合查询
        public DataSet QueryComprehensive(DateTime BeginDate, DateTime EndDate, string OFFICE, string INHOSID, bool isInHosID)
        {
            // isInHosID travels with OFFICE and INHOSID; the two shorter overloads below set it
            // along with placeholder values, and both reach the rules through this method's try
            // block.
            try
            {
                EPathologicalInstorageRules rules = new EPathologicalInstorageRules();
                return rules.QueryComprehensive(BeginDate, EndDate, OFFICE, INHOSID, isInHosID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Fills INHOSID with "0" and isInHosID with false, so QueryComprehensive(b, e, office)
        /// equals QueryComprehensive(b, e, office, "0", false); it needs no try block because the
        /// called overload wraps failures.
        /// </summary>
        public DataSet QueryComprehensive(DateTime BeginDate, DateTime EndDate, string OFFICE)
        {
            return QueryComprehensive(BeginDate, EndDate, OFFICE, "0", false);
        }

        public DataSet QueryComprehensive(string INHOSID)
        {
            // Uses DateTime.Now for both bounds, "0" for OFFICE and true for isInHosID; the first
            // Now is read before the second, so the two bounds can differ slightly.
            return QueryComprehensive(DateTime.Now, DateTime.Now, "0", INHOSID, true);
        }
	}
}
